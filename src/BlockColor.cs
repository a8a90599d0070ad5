/*
 * Declares the two block colours: Red has value 0, Black 1.
 */
using UnityEngine;

public enum BlockColor {Red,Black};
