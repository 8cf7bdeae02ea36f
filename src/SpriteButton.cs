using UnityEngine;

/// <summary>
/// Marks a sprite that acts as a button; the level map switches it on and off.
/// </summary>
public class SpriteButton : MonoBehaviour
{
}
