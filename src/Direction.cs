using UnityEngine;

/// <summary>
/// Counter-clockwise order, 0 to 3. A default field reads Up.
/// </summary>
public enum Direction {Up,Left,Down,Right};
