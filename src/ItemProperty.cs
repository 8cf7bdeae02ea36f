using UnityEngine;

/// <summary>
/// Per-item state; ishit is cleared on start and iWasHit is left as set in the inspector.
/// </summary>
public class ItemProperty : MonoBehaviour {

	public string itemName;
	public bool ishit;
	public bool iWasHit;
   

	// Use this for initialization
	void Start () {
		ishit = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
