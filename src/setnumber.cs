/*
 * On start, finds the Score object's text mesh and overwrites its text.
 */
using UnityEngine;

public class setnumber : MonoBehaviour {
	
	public TextMesh tm;
	// Use this for initialization
	void Start () {
		tm = GameObject.Find("Score").GetComponent<TextMesh>();
		tm.text = "new Text u want to see";
	}
	
}
