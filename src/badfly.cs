/*
 * Pushes the object 0.25 units left each physics step and destroys it after 40 steps; its trigger
 * handler only logs.
 */
using UnityEngine;

public class badfly : MonoBehaviour {

	private float timeleft = 40;
	
	void OnTriggerEnter2D(Collider2D other)
	{		
		Debug.Log("Something happened");
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate()
	{
		Vector2 finalTransform = new Vector2(-0.25f,0);
		transform.Translate(finalTransform);

		timeleft--;
		if (timeleft <= 0)
		{
			Destroy(gameObject);
		}
	}
}
