/*
 * Plays the same pop-up and death sprite sequences as the shooting enemy but never fires. A bullet
 * or care package touching it clears the alive flag, which FixedUpdate reads. Start gives it a
 * random tint.
 */
using UnityEngine;

public class clothes : MonoBehaviour {
	
	private bool alivedude = true;
	private float enemylevel;
	private float ticker;
	public GameObject badbullet;
	
	private float popticker = 180;
	private float deadticker = 360;

	private SpriteRenderer spriteRenderer;
	
	public Sprite pop1;
	public Sprite pop2;
	public Sprite pop3;
	
	public Sprite bloke;
	public Sprite die11;
	public Sprite die12;
	public Sprite die13;
	public Sprite die14;
	
	private Color tcolor;
	public Color bodycolor;
	
	private float category;
	
	private void reroll()
	{
		// Each channel stays at 0.4 or below and alpha is 0.2, so the tint is dark and mostly
		// see-through.
		bodycolor = new Color(Random.Range(0.0f, 0.4f), Random.Range(0.0f, 0.4f), Random.Range(0.0f, 0.4f), 0.2F);
		renderer.material.SetColor ("_Color", bodycolor);
	}
	
	void Start()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		reroll();
		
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

	void FixedUpdate () {
	
	if (popticker > 0)
	{
		if (alivedude == false)
		{
			popticker = 0;
		}
		// From 180 at 8 per step, step 23 takes it from 4 to -4; pop3 stays shown, and the next
		// step enters the other branch.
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
		else if (popticker > 0)
		{
			spriteRenderer.sprite = pop3;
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
			// Returning before the decrement holds deadticker above 120, so die14 stays shown.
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
			ticker = Random.Range(0, enemylevel);
		}
	}
	}
}
