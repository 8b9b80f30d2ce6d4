/*
 * Lowers the object at 5 units per second while x is past 6 and y is above 4.3, then, once y has
 * reached 4.3, raises it whenever x is 6 or less.
 */
using UnityEngine;

public class ascend : MonoBehaviour {
	
	private bool haspassed;
	private Vector2 finalTransform;
	private float lastpos;
	
	void Start () {}
	
	void Update () {
			if (transform.position.x > 6)
			{
				if (transform.position.y > 4.3f)
				{
					if (haspassed == true)
					{}
					else
					{
						finalTransform = new Vector2(0,-0.1f);
						transform.Translate(finalTransform*50*Time.deltaTime);
					}
				}
				else
				{
					haspassed = true;
				}
				lastpos = transform.position.x;
			}
			else
			{
				if (haspassed == true)
					{
						finalTransform = new Vector2(0,0.1f);
						transform.Translate(finalTransform*50*Time.deltaTime);
					}
			}

	}
}
