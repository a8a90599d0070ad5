using UnityEngine;

/// <summary>Leaderboard types, one for each world.</summary>
public enum Leaderboard
{
    Opacus,
    Apello,
    Ostium,
    Mortem,
    Itiner,
}
