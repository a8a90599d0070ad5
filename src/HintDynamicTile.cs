/*
 * Empty marker component that HintMovement finds to tint its parent's first-child Block.
 */
using UnityEngine;

public class HintDynamicTile : MonoBehaviour 
{
    
}
