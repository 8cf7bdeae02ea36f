using UnityEngine;

/// <summary>
/// Holds the shared effects that menus switch on and off.
/// </summary>
public class ParticleManager : Singleton<ParticleManager>
{
	public GameObject LevelCompleted;
}
