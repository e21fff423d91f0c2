using UnityEngine;

/// <summary>
/// Holds a Controllers reference for this tile and has no behaviour of its own.
/// </summary>
public class TileController : MonoBehaviour {
	
	public Controllers ctrl;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
