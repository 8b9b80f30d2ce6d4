/*
 * Nudges the package down each frame until y falls to about -0.156, then sleeps its body and tags
 * it fallenpackage; after a bullet hit, the later Untagged write overrides that tag.
 */
using UnityEngine;

public class carepackage : MonoBehaviour {
	
	bool goaway;
	Vector2 finalTransform;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{		
		if (other.gameObject.tag=="bullet")
		{
			goaway = true;
		}
		Debug.Log("Something else happened");
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.y > -0.1558831)
		{
		rigidbody2D.AddForce(Vector2.up * -0.001f);
		}
		else
		{
		rigidbody2D.Sleep();
		gameObject.tag="fallenpackage";
		}
		
		if (goaway)
		{
			gameObject.tag = "Untagged";
		}
	}
}
