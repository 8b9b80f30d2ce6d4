/*
 * Drives one enemy through a pop-up sprite sequence, then either random firing while alive or
 * death frames once a bullet or care package has touched it. popticker picks the phase: above -10
 * it runs the pop-up, and after that the other branch runs for good.
 */
using UnityEngine;

public class badshoot : MonoBehaviour {
	
	private bool alivedude = true;
	private float enemylevel;
	private float ticker;
	public GameObject badbullet;
	private SpriteRenderer spriteRenderer;
	
	private float popticker = 180;
	private float deadticker = 360;

	public Sprite pop1;
	public Sprite pop2;
	public Sprite pop3;
	
	public Sprite bloke;
	public Sprite die11;
	public Sprite die12;
	public Sprite die13;
	public Sprite die14;
	
	private Color tcolor;
	
	public AudioClip dakkadakka;
	
	// Use this for initialization
	void Start () {
		enemylevel = Random.Range(30.0f,70.0f);
		spriteRenderer = GetComponent<SpriteRenderer>();
		
		tcolor = new Color(0.9f+Random.Range(0.0f,0.1f), 0.9f+Random.Range(0.0f,0.1f), 0.9f+Random.Range(0.0f,0.1f), 1);

		renderer.material.SetColor ("_Color", tcolor);
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{		
		if (other.gameObject.tag == "bullet")
		{
			alivedude = false;
			Debug.Log(other.gameObject.tag);
		}
		if (other.gameObject.tag == "carepackage")
		{
			alivedude = false;
			Debug.Log(other.gameObject.tag);
		}
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		
		if (popticker > -10)
		{
		if (alivedude == false)
		{
			popticker = 0;
		}
		// From 180 at 8 per step the sprite goes pop1, pop2, pop3, and on step 23 it reaches -4
		// and the shot branch runs; a hit forces 0, so the next value, -8, lands there at once.
		popticker = popticker - 8;
		Debug.Log(popticker);
		if (popticker > 120)
		{
			spriteRenderer.sprite = pop1;
		}
		else if (popticker > 60)
		{
			spriteRenderer.sprite = pop2;
		}
		else if (popticker > 1)
		{
			spriteRenderer.sprite = pop3;
		}
		else if (popticker > -10)
		{
			if (enemylevel>40 && alivedude)
			{
				Instantiate (badbullet, new Vector3(transform.position.x - 0.7f,transform.position.y - 0.1f, transform.position.z), Quaternion.identity);
				audio.PlayOneShot(dakkadakka);
			}
			// Pushes the counter to about -104, so the pop-up branch never runs again.
			popticker = popticker - 100;
		}
	}
	else
	{
		if (alivedude == false)
		{
			gameObject.tag = "Untagged";
			spriteRenderer.sprite = bloke;
			if (deadticker > 300)
		{
			spriteRenderer.sprite = die11;
		}
		else if (deadticker > 240)
		{
			spriteRenderer.sprite = die12;
		}
		else if (deadticker > 180)
		{
			spriteRenderer.sprite = die13;
		}
		else if (deadticker > 120)
		{
			spriteRenderer.sprite = die14;
			// Returning before the decrement holds deadticker between 120 and 180, so die14 stays
			// shown.
			return;
		}
		if (deadticker > 0)
		{
			deadticker = deadticker - 5;
		}
		}
		else
		{
			spriteRenderer.sprite = bloke;
			// Fires when the roll is 1 or less, about one step in 50 for a level of 50.
			ticker = Random.Range(0, enemylevel);
		if (ticker <= 1)
		{
			Instantiate (badbullet, new Vector3(transform.position.x - 0.7f,transform.position.y - 0.1f, transform.position.z), Quaternion.identity);
		audio.PlayOneShot(dakkadakka);}
		}
	}
	}
}
