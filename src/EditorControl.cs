/*
 * Holds Inspector data for building levels in edit mode: the tile type and translator direction to
 * place, a tinted flag, black and white sprites, and a serializable bundle of prefab and component
 * references. The class has no methods.
 */
using UnityEngine;

[System.Serializable]
public class EditorComponents
{
	[Header("GameObjects")]
	[Space(5)]
	public GameObject platformTile;
	public GameObject wall; 
	public GameObject translator;
	public GameObject arrow;

	[Header("Scripts")]
	[Space(5)]
	public Block platform;

	[Header("Renderer")]
	[Space(5)]
	public SpriteRenderer platfromSprite;
}

[ExecuteInEditMode]
public class EditorControl : MonoBehaviour {

	public TileType tileType;								// Type variable that determines what type of tile will be placed.
	[Header("Platform Property")]
	public bool tinted;
	
	[Header("Translator Property")]
	[Space(5)]
	public Direction moveDirection;		//For Translator

	[Header("Sprites")]
	public Sprite BlackSprite;
	[Header("Sprites")]
	public Sprite whiteSprite;

	[Space(10)]
	public EditorComponents components;
}
