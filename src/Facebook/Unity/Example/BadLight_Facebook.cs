using System;

using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook.Unity.Example
{
    /// <summary>
    /// Initializes the Facebook SDK once per app and offers a feed share of the game.
    /// </summary>
    public class BadLight_Facebook : MonoBehaviour
    {

       

        private void Awake()
        {
             // FB.Init runs only while the SDK is uninitialized; after that only the activation
             // event is sent again.
             if (!FB.IsInitialized)
            {
                // Initialize the Facebook SDK
                FB.Init(InitCallback, OnHideUnity);
            }
            else
            {
                // Already initialized, signal an app activation App Event
                FB.ActivateApp();
            }
        }
        private void Start()
        {
          
        }


        // Update is called once per frame
        void Update()
        {
       }

        public void shareapp()
        {
            // The share runs asynchronously and its outcome reaches ShareCallback later, so the
            // log below runs before success or failure is known.
            FB.FeedShare(
            string.Empty,
            new Uri("https://play.google.com/store/apps/details?id=com.dorrotec.badlight"),
            "Bad Light",
            "PLAY NOW",
            "ULTIMETE GAME",
            new Uri("http://dorrotec.com/wp-content/uploads/2016/03/128x128-1.png"),
            string.Empty,
            ShareCallback
        );
            Debug.Log("shyare app");
        }

        // Finsihed initialising comes here
        private void InitCallback()
        {
            if (FB.IsInitialized)
            {
                // Signal an app activation App Event
                FB.ActivateApp();
            }
            else
            {
                Debug.Log("Failed to Initialize the Facebook SDK");
            }
        }


        // Pause time during menu
        private void OnHideUnity(bool isGameShown)
        {
  

            // Resuming forces timeScale to 1, so any other speed set before the dialog opened is
            // lost.
            if (!isGameShown)
            {
                // Pause the game - we will need to hide
                Time.timeScale = 0;
            }
            else
            {
                // Resume the game - we're getting focus again
                Time.timeScale = 1;
            }

        }

        // Method that processes login
        private void AuthCallback(ILoginResult result)
        {
            // Only the SDK's current login state decides the branch; the result object is not
            // inspected.
            if (FB.IsLoggedIn)
            {
                // AccessToken class will have session details if logged in
                AccessToken aToken = AccessToken.CurrentAccessToken;

                Debug.Log(aToken.UserId);
                // Print current access token's granted permissions
                foreach (string perm in aToken.Permissions)
                {
                    Debug.Log(perm);
                }

            }
            else
            {
                Debug.Log("User cancelled login");
            }
        }

        // Method that processes sharing
        private void ShareCallback(IShareResult result)
        {
            // A cancelled share is logged as an error even when result.Error is empty.
            if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
            {
                Debug.Log("ShareLink Error: " + result.Error);
            }
            else if (!String.IsNullOrEmpty(result.PostId))
            {
                Debug.Log(result.PostId);
            }
            else
            {
                // Share succeeded without postID
                Debug.Log("ShareLink success!");
            }
        }

       
     }

}
