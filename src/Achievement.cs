/*
 * Names the achievement kinds; their order sets implicit values, counting from zero.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>Achievement types.</summary>
public enum Achievement
{
    SoItBegan,
    Apprentice,
    GodLike,
    Almighty,
    BeginningOfTheEnd,
    SpreadTheWord,
    FreeFolk,
}
