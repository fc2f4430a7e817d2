using UnityEngine;

/// <summary>
/// No behaviour of its own; Start and Update are empty.
/// </summary>
public class DiaryScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
