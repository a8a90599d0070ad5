/*
 * Declares enums used by the plugin and game code: Android permission, activity-result, month and
 * dialog values, in-app, license, camera, push, social and plus-button options. Where members
 * carry explicit integers, a cast from int depends on those numbers.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public enum AN_Bool {
	Yes,
	No
}



/// <summary>
/// Granted is 0 and denied is -1, so an int result casts straight to a member. Any other int casts
/// to an unnamed value without error.
/// </summary>
public enum AN_PermissionState: int {
	PERMISSION_GRANTED = 0,
	PERMISSION_DENIED = -1,
}



public enum AdroidActivityResultCodes: int {
	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,
}

/// <summary>
/// Months count from zero, so a 1-based month such as 3 for March must become 2 before casting.
/// </summary>
public enum AndroidMonth: int {
	JANUARY = 0,
	FEBRUARY = 1,
	MARCH = 2,
	APRIL = 3,
	MAY = 4,
	JUNE = 5,
	JULY = 6,
	AUGUST = 7,
	SEPTEMBER = 8,
	OCTOBER = 9,
	NOVEMBER = 10,
	DECEMBER = 11
}

public enum AndroidDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}

public enum AN_InAppType {
	Consumable = 0,
	NonConsumable = 1,
	Subscription = 2
}


public enum AN_LicenseRequestResult {
	RESULT_LICENSED = 0,
	RESULT_RETRY = 1,
	RESULT_NOT_LICENSED = 2,
	ERROR_CHECK_IN_PROGRESS = 3,
	ERROR_INVALID_PACKAGE_NAME = 4,
	ERROR_INVALID_PUBLIC_KEY = 5,
	ERROR_MISSING_PERMISSION = 6,
	ERROR_NON_MATCHING_UID = 7,
	ERROR_NOT_MARKET_MANAGED = 8,
	ERROR_UNKNOWN = 9
}

public enum FB_ProfileImageSize {
	large,
	normal,
	small,
	square
}



public enum FB_HttpMethod {
	GET,
	POST,
	DELETE
}


public enum FB_RequestActionType
{ 
	Send,
	AskFor,
	Turn,
	Undefined
}


public enum FB_AppRequestState
{
	Pending,
	Deleted
}

/// <summary>
/// Members start at 1, so default(FB_Gender), which is 0, names no member.
/// </summary>
public enum FB_Gender{
	Male = 1,
	Female = 2,
}


public enum FB_PermissionStatus {
	Granted,
	Declined
}


public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto,
}


public enum AndroidCameraImageFormat {
	JPG,
	PNG,
}


public enum AN_SoomlaSocialProvider {
	FACEBOOK = 1,
	TWITTER = 2,
	GOOGLE = 3,
	INSTAGRAM = 4
}


public enum AN_PushNotificationService {
	Google,
	OneSignal,
	Parse
}

public enum AN_SoomlaEventType {
	SOOMLA_EVENT_STARTED = 1,
	SOOMLA_EVENT_FINISHED = 2,
	SOOMLA_EVENT_CNACELED = 3,
	SOOMLA_EVENT_FAILED = 4

}

public enum AN_PlusBtnAnnotation {
	ANNOTATION_NONE = 0,
	ANNOTATION_BUBBLE = 1,
	ANNOTATION_INLINE = 2,
}

public enum AN_PlusBtnSize {
	SIZE_SMALL = 0,
	SIZE_MEDIUM = 1,
	SIZE_TALL = 2,
	SIZE_STANDARD = 3,
}
