using UnityEngine;

/// <summary>
/// Marks a tool that the player can use; the levels switch it on and off.
/// </summary>
public class ToolController : MonoBehaviour
{
}
