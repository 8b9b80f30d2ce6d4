/*
 * Moves the object by its rolled speed and drift each physics step, tags itself bullet, and
 * destroys itself when its step count runs out or, once fewer than 9 steps remain, on touching any
 * object not tagged bullet, badbullet or Untagged.
 */
using UnityEngine;

public class fly : MonoBehaviour {

	/// <summary>
	/// Start rolls these once per instance, giving random lifetime, spread and speed.
	/// </summary>
	float timeleft;
	float adjusttimeleft;
	float direction;
	float speed;

	void OnTriggerEnter2D(Collider2D other)
	{		

		if (timeleft < 9)
		{
			if (other.gameObject.tag != "bullet")
			{if (other.gameObject.tag != "badbullet")
			{if (other.gameObject.tag != "Untagged")
			{
				Destroy(gameObject);
				Debug.Log(other.gameObject.tag);
			}}
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		timeleft = Random.Range(10.0f, 17.0f);
		direction = Random.Range(-0.05f, 0.05f);
		speed = Random.Range(0.2f, 0.5f);
		gameObject.tag = "bullet";
		// Life in steps is the roll divided by speed, then quartered: a roll of 12 at speed 0.4
		// gives 7.5 steps.
		adjusttimeleft = timeleft/speed;
		timeleft = adjusttimeleft * 0.25f;
	}
	
	void FixedUpdate()
	{
		Vector2 finalTransform = new Vector2(speed,direction);
		transform.Translate(finalTransform);

		timeleft--;
		if (timeleft <= 0)
		{
			Destroy(gameObject);
		}
	}
	
}
