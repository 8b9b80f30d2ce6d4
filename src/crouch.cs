/*
 * Runs the player: each frame it reads touches, with the right half of the screen shooting and the
 * left half crouching, moves the player right, spawns scenery, enemies and ground ahead, and
 * tracks distance against the best stored in PlayerPrefs. A badbullet hit sets alive false, which
 * Update turns into the realdead sequence: death frames, a corpse and a new bloke, a slide back
 * left, then a reload of scene 0.
 */
using UnityEngine;

public class crouch : MonoBehaviour {

	public TextMesh score;
	public TextMesh hiscore;

	/// <summary>
	/// Reads crouching as set by the latest Update, so a badbullet only kills while the player is
	/// not hiding.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{		
		if (crouching==false)
		{
		if (other.gameObject.tag == "badbullet")
		{
			alive = false;
		}
		}
		
		if (other.gameObject.tag == "fallenpackage")
		{
			audio.PlayOneShot(treasure);
			// Either package tag refills to 300 volleys; the refill in Update only adds while the
			// count is below 1.
			bullets = 300;
		}
		if (other.gameObject.tag == "carepackage")
		{
			audio.PlayOneShot(treasure);
			bullets = 300;
		}
		Debug.Log("Something else happened");
	}
	
	private bool hastapped;
	
	private bool realdead;
	private float speed;
	private float instz;
	private float furthest;
	private bool shooting;
	public float height;
	private float bullets = 1;
	private bool crouching;
	private bool wascrouching;
	private bool hasmoved;
	
	private bool recordseen;
	
	public GameObject bloke;
	public GameObject tree;
	public GameObject bush;
	public GameObject clothes;
	public GameObject mess;
	public GameObject bullet;
	public GameObject baddie;
	public GameObject record;
	public GameObject carepackage;
	
	public GameObject corpse;
	
	public float prop;
	public float cooldown;
	
	public GameObject ground;
	public GameObject crate;
	
	public float newgroundticker;

	public Sprite sprite1;
	public Sprite sprite2;
	public Sprite run1;
	public Sprite run2;
	public Sprite run3;
	public Sprite hide;
	
	public AudioClip boom;
	public AudioClip reload;
	public AudioClip treasure;
	public AudioClip grass;
	
	public Sprite ohno1;
	public Sprite ohno2;
	public Sprite ohno3;
	public Sprite ohno4;
	public Sprite ohno5;
	public Sprite ohno6;
	
	private Vector2 finalTransform;
	private SpriteRenderer spriteRenderer;

	// Use this for initialization
	
	
	void Start () {
		furthest = PlayerPrefs.GetFloat("furthest");
		score = GameObject.Find("Score").GetComponent<TextMesh>();
		hiscore = GameObject.Find("Record").GetComponent<TextMesh>();
		spriteRenderer = GetComponent<SpriteRenderer>();
		
		if (spriteRenderer.sprite == null)
		{
		spriteRenderer.sprite = sprite1;
		}
	}
	
	private float deadticker=360;
	public bool alive = true;
	public float tick = 1;
	public float distance;
	public bool iscrouch;
	public bool firstbloke = true;
	private float lastdistance = -17;

	// Update is called once per frame
	void Update () {
		
		shooting = false;
		crouching = false;
			// Any touch latches hastapped; shooting and crouching are rebuilt from scratch each
			// frame, so both can be true when two touches sit on different halves.
			for (int i = 0; i < Input.touchCount; i++)
			{

		hastapped = true;
		float touchx = Input.GetTouch(i).position.x;
		
		float centrescreen = (Screen.width/2);
		
		if (touchx > centrescreen)
			{
				shooting = true;
			}
			else
			{
				crouching = true;
			}
			}
			if (crouching)
			{
				// The grass sound plays only on the first frame of a crouch, not while it is held.
				if (wascrouching == false)
				{
					audio.PlayOneShot(grass);
				}
				wascrouching = true;
			}
			else
			{
				wascrouching = false;
			}
		
		// Until the first touch, only the score and best text below run.
		if (hastapped)
		{
			if (bullets < 1)
			{
				// Refills 0.015 per frame, so after a volley takes the count from 1 to 0, the next
				// volley needs roughly 67 frames.
				bullets = bullets + 0.015f;
			}
			
		// Maps x to distance: x of 10 gives 184, shown as 18m; any x below about -5.33 clamps to
		// 0.
		distance = transform.position.x * 12;
		distance = distance + 64;
		if (distance < 0)
		{
			distance = 0;
		}
		if (distance > furthest)
		{
			if (recordseen == false)
			{
				Instantiate(record, new Vector3 (transform.position.x + 14f, transform.position.y + 1.1f, transform.position.z + 2f), Quaternion.identity);
				recordseen = true;
				Debug.Log("new record");
			}
			// Keeping furthest one below distance keeps this check true while the run is ahead of
			// the record, so the save on death fires; the record marker spawns 14 ahead only once
			// for this instance.
			furthest = distance - 1;
		}
		cooldown = cooldown - 0.1f;
		
		
		
		// alive is a one-shot signal from the trigger: it becomes realdead, which stays set, and
		// alive is reset so this runs once.
		if (alive == false)
		{
			realdead = true;
			alive = true;
		}
		
		
		
		// deadticker falls 5 per frame from 360, so each ohno frame lasts 12 frames and 72 frames
		// bring it to 0.
		if (realdead)
		{
			if (deadticker > 300)
		{
			spriteRenderer.sprite = ohno1;
		}
		else if (deadticker > 240)
		{
			spriteRenderer.sprite = ohno2;
		}
		else if (deadticker > 180)
		{
			spriteRenderer.sprite = ohno3;
		}
		else if (deadticker > 120)
		{
			spriteRenderer.sprite = ohno4;
		}
		else if (deadticker > 60)
		{
			spriteRenderer.sprite = ohno5;
			// Both spawn once, on the first frame of this stage.
			if (firstbloke)
			{
			firstbloke = false;
			Instantiate(corpse, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			Instantiate(bloke, new Vector3 (-6.665127f, transform.position.y, 0.4084262f), Quaternion.identity);
			}
		}
		else
		{
			// Writes the new best only while the run is ahead of the stored record, which the
			// furthest tracking above ensures.
			if (distance > furthest)
			{
				PlayerPrefs.SetFloat("furthest",distance);
			}
			if (transform.position.x > -6.665127)
			{
				spriteRenderer.sprite = ohno6;
				// Speed grows with the gap to x = -6.665127: at x = 5.335 the gap is 12, so speed
				// is -(12/3) - 2 = -6 units per second.
				speed = transform.position.x + 6.665127f;
				speed = speed / 3;
				speed = 0-speed;
				speed = speed - 2;
				finalTransform = new Vector2(speed, 0);
				transform.Translate(finalTransform*Time.deltaTime);
			}
			else
			{
			// Reloads scene 0 once the body reaches the spot where the new bloke spawned.
			Application.LoadLevel(0);
			}
		}
		if (deadticker > 0)
		{
			deadticker = deadticker - 5;
		}
		}
		else
		{
		
		if (crouching)
		{}
		else
		{
		// Holding the right mouse button stops the run, and with it all the spawning below.
		if (Input.GetMouseButton(1))
		{
		}
		else
		{
			hasmoved = true;
		instz = Random.Range(5.0f,-1.0f);
		
		// Scenery gets denser with distance: at 8000 the roll spans 0 to 1000, giving about 10%
		// each for tree, bush and mess; at 80000 it spans 0 to 100 and a tree spawns almost every
		// frame.
		prop = Random.Range(0.0f, 8000000/distance);
		if (prop<100)
		{
			Instantiate (tree, new Vector3(transform.position.x + 14,transform.position.y + Random.Range(0.7f,1.1f),transform.position.z + instz), Quaternion.identity);
		}
		else if (prop < 200)
		{
			Instantiate (bush, new Vector3(transform.position.x + 14,transform.position.y + Random.Range(0.7f,1.1f),transform.position.z + instz), Quaternion.identity);
		}
		else if (prop < 300)
		{
			Instantiate (mess, new Vector3(transform.position.x + 14,transform.position.y + Random.Range(0.7f,1.1f),transform.position.z + instz), Quaternion.identity);
		}
		
		prop = Random.Range(0.0f, 10000.0f);
		// About a 0.5% chance per frame past distance 100; the baddie and its clothes share the
		// same x offset, with the clothes just behind in z.
		if (prop <= 50 && distance > 100)
		{
			prop = Random.Range(5.0f, 10.0f);
			Instantiate (baddie, new Vector3(transform.position.x + prop ,transform.position.y-0.3f,transform.position.z + 0.01f), Quaternion.identity);
			Instantiate (clothes, new Vector3(transform.position.x + prop ,transform.position.y-0.3f,transform.position.z), Quaternion.identity);
		}
		
		finalTransform = new Vector2(0.1f,0);
		transform.Translate(finalTransform*50*Time.deltaTime);
		newgroundticker = newgroundticker + 1;
		
		// Two ground pieces are laid ahead every 190 running frames.
		if (newgroundticker == 190)
		{
			Instantiate (ground, new Vector3 (transform.position.x+37,transform.position.y-0.85f,transform.position.z-5), Quaternion.identity);
			Instantiate (ground, new Vector3 (transform.position.x+36,transform.position.y-0.6f,transform.position.z+2.5f), Quaternion.identity);
			newgroundticker = 0;
		}
		}
		}
		
		if (Input.GetKeyDown(KeyCode.P))
		{
				Instantiate (carepackage, new Vector3(transform.position.x+Random.Range(9.0f,11.0f),transform.position.y+11,transform.position.z + 0.01f), Quaternion.identity);
				Instantiate (carepackage, new Vector3(transform.position.x+Random.Range(9.0f,11.0f),transform.position.y+12,transform.position.z + 0.01f), Quaternion.identity);
				Instantiate (carepackage, new Vector3(transform.position.x+Random.Range(9.0f,11.0f),transform.position.y+13,transform.position.z + 0.01f), Quaternion.identity);
				Instantiate (carepackage, new Vector3(transform.position.x+Random.Range(9.0f,11.0f),transform.position.y+14,transform.position.z + 0.01f), Quaternion.identity);
		}
		
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.Quit();
			}
		
		if (shooting)
		{
			// Each volley spends one bullet and fires eight; holding the right button fires at
			// body height, otherwise 0.3 lower.
			if (bullets > 0.99f)
			{
			if (crouching)
			{
			}
			else
			{
				if (Input.GetMouseButton(1))
				{
				bullets--;
				audio.PlayOneShot(boom);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y,transform.position.z), Quaternion.identity);
						// The reload sound marks the drop below 1, after which the refill above
						// starts.
						if (bullets < 1)
						{
							audio.PlayOneShot(reload);
						}
				}
			else
			{
				if (crouching)
				{
				}
				else
				{
				bullets--;
				audio.PlayOneShot(boom);
				Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y-0.3f,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y-0.3f,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y-0.3f,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y-0.3f,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y-0.3f,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y-0.3f,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y-0.3f,transform.position.z), Quaternion.identity);
						Instantiate (bullet, new Vector3(transform.position.x + 1,transform.position.y-0.3f,transform.position.z), Quaternion.identity);
						if (bullets < 1)
						{
							audio.PlayOneShot(reload);
						}
				}
			}
			}
			}
		}
	
		if (crouching)
		{
			spriteRenderer.sprite = hide;
		}
		else if (Input.GetMouseButton(1))
		{
			tick = 1;
			spriteRenderer.sprite = sprite2;
			iscrouch = true;
		}
		else
		{
			// Cycles run1, run2 and run3 for 7 frames each; the reset frame keeps the last sprite,
			// so one cycle is 22 frames.
			if (tick <= 7)
			{
				spriteRenderer.sprite = run1;
				tick = tick + 1;
			}
			else if (tick <= 14)
			{
				spriteRenderer.sprite = run2;
				tick = tick + 1;
			}
			else if (tick <= 21)
			{
				spriteRenderer.sprite = run3;
				tick = tick + 1;
			}
			else
			{
				tick = 1;
			}

		}
		}
		}
		// The score text only changes when distance grew since the last frame, while the best text
		// is rewritten every frame.
		if (distance > lastdistance)
		{
		score.text = Mathf.Round(distance/10).ToString() + "m";}
		lastdistance = distance;
		hiscore.text = "BEST " + Mathf.Round(furthest/10).ToString() + "m";
	}
	
}
