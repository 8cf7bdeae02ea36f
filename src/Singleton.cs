using UnityEngine;

/// <summary>
/// One shared instance of a manager, reached as Singleton&lt;T&gt;.Instance or T.Instance. Set in Awake,
/// so the instance that woke last is the one reached.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	protected static T _instance;

	public static T Instance
	{
		get { return _instance; }
	}

	protected virtual void Awake ()
	{
		_instance = this as T;
	}
}
