/*
 * Plays level 0 through the Scene helpers. Each test sets touches, the right mouse button or a
 * key, steps the engine, and then checks the hero's x and sprites, the texts, the sounds and the
 * live clones. Go holds a right-half touch (600 of 800) for one frame and then lifts it, so each
 * run is already under way.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// What the game does, played on level 0 as the start builds it, by touches, mouse and keys.
public class GameTests : Scene
{
	// The first touch, on the right half: the run starts and the first round is fired.
	static void Go()
	{
		Touch(600);
		Engine.Step();
		Touch();
	}

	[Fact]
	public void BeforeTheFirstTouchNothingMoves()
	{
		Steps(50);
		Assert.Equal(-6.665127f, Hero.transform.position.x);
		Assert.Equal("BEST 0m", Text("Record"));
		// Score, Record and the hero are the only live objects, so nothing has been spawned
		// without a touch.
		Assert.Equal(3, Engine.live.Count);
	}

	[Fact]
	public void AfterATouchTheHeroRunsAndTheWorldIsLaidAhead()
	{
		Touch(600);
		Assert.Equal(new[] { "run1" }, Sprites(Hero.gameObject, 7));
		Touch();
		Assert.Equal(new[] { "run2", "run3" }, Sprites(Hero.gameObject, 14));
		Steps(79);
		float x = Hero.transform.position.x;
		// After 7 + 14 + 79 = 100 frames the hero has gone 10 units, 0.1 a frame, to about
		// 3.334873.
		Assert.Equal(-6.665127f + 10, x, 4);
		// That x gives (12 × 3.334873 + 64) / 10 ≈ 10.40, which is shown as 10m.
		Assert.Equal(Mathf.Round((12 * x + 64) / 10) + "m", Text("Score"));
		// Exactly 90 more frames pass before two ground clones are live, and they sit 36 and 37
		// ahead of the hero.
		Assert.Equal(90, Until(() => All("ground(Clone)").Count == 2, 90));
		x = Hero.transform.position.x;
		Assert.Equal(new[] { x + 36, x + 37 }, All("ground(Clone)").Select(g => g.transform.position.x).OrderBy(p => p));

		Hero.transform.position.x = 500;
		string[] scenery = { "tree(Clone)", "bush(Clone)", "mess(Clone)" };
		Until(() => Engine.live.Any(g => scenery.Contains(g.name)), 30);
		Assert.Equal(Hero.transform.position.x + 13.9f, Engine.live.First(g => scenery.Contains(g.name)).transform.position.x, 3);
	}

	[Fact]
	public void HidingStopsTheHeroAndEnemyShotsPassIt()
	{
		Go();
		Touch(100);
		float x = Hero.transform.position.x;
		Assert.Equal(new[] { "hide" }, Sprites(Hero.gameObject, 5));
		Assert.Equal(x, Hero.transform.position.x);
		Assert.Single(AudioSource.played, "grass");
		Spawn(BadBullet, x, 0);
		Assert.Equal(new[] { "hide" }, Sprites(Hero.gameObject, 5));
		Touch();
		Assert.Equal(new[] { "run1" }, Sprites(Hero.gameObject, 1));
	}

	[Fact]
	public void AVolleyCostsARoundThatRefillsAndTheMouseStopsToFireLevel()
	{
		Go();
		Vector3 at = Hero.transform.position;
		// Go's single frame fired eight bullets, each 1 ahead of the hero and 0.3 below it, and
		// played boom then reload.
		Assert.Equal(8, All("bullet(Clone)").Count(b => b.transform.position.x == at.x + 1 && b.transform.position.y == at.y - 0.3f));
		Assert.Equal(new[] { "boom", "reload" }, AudioSource.played);
		AudioSource.played.Clear();
		Touch(600);
		Input.mouse[1] = true;
		// With the touch and the right mouse button both held, the next boom comes 66 or 67 frames
		// later. The hero stays put, and the new eight bullets leave at its own height.
		Assert.InRange(Until(() => AudioSource.played.Contains("boom"), 80), 66, 67);
		Assert.Equal(at.x, Hero.transform.position.x);
		Assert.Equal("sprite2", Hero.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(8, All("bullet(Clone)").Count(b => b.transform.position.y == at.y));
	}

	[Fact]
	public void PastAHundredEnemiesPopUpAheadShootAndDieToBullets()
	{
		Go();
		Hero.transform.position.x = 10;
		Until(() => All("baddie(Clone)").Count == 1, 1000);
		GameObject baddie = All("baddie(Clone)")[0];
		float ahead = baddie.transform.position.x - Hero.transform.position.x;
		// The first enemy appears between 4.9 and 9.9 ahead, with a clothes clone at its x.
		Assert.InRange(ahead, 4.9f, 9.9f);
		Assert.Equal(baddie.transform.position.x, All("clothes(Clone)")[0].transform.position.x);
		Touch(100);
		Until(() => All("badbullet(Clone)").Count > 0, 500);
		Assert.True(All("badbullet(Clone)")[0].transform.position.x < baddie.transform.position.x);
		Hero.transform.position.x = baddie.transform.position.x - 3;
		Touch(600);
		Until(() => baddie.tag == "Untagged", 30);
		Assert.Equal("die11", baddie.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void AShotHeroFallsSlidesBackAndTheLevelReturnsWithTheNewBest()
	{
		Go();
		Steps(99);
		crouch first = Hero;
		// The best to be saved is the hero's x times 12 plus 64, the same sum that the Score text
		// divides by 10.
		float best = first.transform.position.x * 12 + 64;
		Spawn(BadBullet, first.transform.position.x, 0);
		Assert.Equal(new[] { "ohno1", "ohno2", "ohno3", "ohno4", "ohno5", "ohno6" }, Sprites(first.gameObject, 130));
		// first still points at the old hero after the rebuild, which is how its last x is checked
		// against the start.
		Until(() => GameObject.Find("hero") != first.gameObject, 100);
		Assert.Equal(best, PlayerPrefs.GetFloat("furthest"), 3);
		Assert.True(first.transform.position.x <= -6.665127f);
		// One step lets the new level fill the Record text from the saved best.
		Engine.Step();
		Assert.Equal("BEST " + Mathf.Round(best / 10) + "m", Text("Record"));
	}

	[Fact]
	public void PassingTheSavedBestSetsOneRecordMarkerAhead()
	{
		PlayerPrefs.SetFloat("furthest", 50);
		Go();
		// With 50 saved, one record clone appears when distance is between 50 and 52, placed 13.9
		// ahead, and no second one follows.
		Until(() => All("record(Clone)").Count == 1, 100);
		Assert.InRange(Hero.distance, 50, 52);
		Assert.Equal(Hero.transform.position.x + 13.9f, All("record(Clone)")[0].transform.position.x, 4);
		Steps(50);
		Assert.Single(All("record(Clone)"));
	}

	[Fact]
	public void PDropsFourPackagesThatLandAndRefillTheHero()
	{
		Go();
		Input.keyDown = KeyCode.P;
		Engine.Step();
		float x = Hero.transform.position.x;
		// P drops four packages in one frame, stacked at heights 11 to 14 and placed 9 to 11 ahead
		// of the hero.
		Assert.Equal(new[] { 11f, 12f, 13f, 14f }, All("carepackage(Clone)").Select(p => p.transform.position.y));
		Assert.All(All("carepackage(Clone)"), p => Assert.InRange(p.transform.position.x - x, 9, 11));
		Until(() => AudioSource.played.Contains("treasure"), 150);
		Steps(3);
		Assert.Single(AudioSource.played, "treasure");
		Until(() => All("carepackage(Clone)").All(p => p.tag == "fallenpackage"), 50);
		Until(() => All("carepackage(Clone)").All(p => p.transform.position.x < Hero.transform.position.x - 1), 50);
		Touch(600);
		Steps(2);
		// Sixteen bullet clones are live two frames after the next right-half touch.
		Assert.Equal(16, All("bullet(Clone)").Count);
	}

	[Fact]
	public void EscapeQuits()
	{
		Go();
		Input.keyDown = KeyCode.Escape;
		Engine.Step();
		Assert.True(Engine.quitting);
	}
}
