using UnityEngine;
using Xunit;

// Each script of src/ on the stand-in's frame step, spawned from level 0's own prefabs, above the
// waiting hero.
public class ScriptTests : Scene
{
	static GameObject Wall(string tag, Vector3 at)
	{
		GameObject wall = new GameObject("wall");
		wall.tag = tag;
		wall.transform.position = at;
		wall.AddComponent<Collider2D>().radius = 1;
		return wall;
	}

	[Fact]
	public void FlyTagsItselfAndMovesByItsOwnSpeedUntilItsTimeRunsOut()
	{
		GameObject shot = Spawn(Hero.bullet, 0, 5);
		Engine.Step();
		Assert.Equal("bullet", shot.tag);
		float speed = shot.transform.position.x;
		Assert.InRange(speed, 0.2f, 0.5f);
		Engine.Step();
		// The second step doubles x, so the shot moves by one fixed speed each frame, taken from
		// the first step's x.
		Assert.Equal(2 * speed, shot.transform.position.x, 4);
		int lifetime = Until(() => !Engine.live.Contains(shot), 25);
		Assert.InRange(lifetime, 3, 20);
	}

	[Fact]
	public void FlyIsStoppedOnlyByTaggedObjectsAfterItsFirstSteps()
	{
		GameObject shot = Spawn(Hero.bullet, 0, 5);
		fly script = shot.GetComponent<fly>();
		Engine.Step();
		Until(() => (float)Private(script, "timeleft").GetValue(script) < 9, 15);
		Wall("bullet", shot.transform.position);
		Wall("badbullet", shot.transform.position);
		Wall("Untagged", shot.transform.position);
		// Walls tagged bullet, badbullet and Untagged all touch the shot this frame, yet it stays
		// live, while a baddie wall removes it on the next frame.
		Engine.Step();
		Assert.Contains(shot, Engine.live);
		Wall("baddie", shot.transform.position);
		Engine.Step();
		Assert.DoesNotContain(shot, Engine.live);
	}

	[Fact]
	public void BadflyMovesAQuarterLeftAStepAndGoesAfterForty()
	{
		GameObject shot = Spawn(BadBullet, 0, 5);
		Steps(39);
		// 39 steps of 0.25 to the left give -9.75, and the fortieth step removes the shot.
		Assert.Equal(-9.75f, shot.transform.position.x, 4);
		Engine.Step();
		Assert.DoesNotContain(shot, Engine.live);
	}

	[Fact]
	public void BadshootPopsUpFiresAboveLevelFortyAndDiesToABulletOrADrop()
	{
		GameObject high = Spawn(Hero.baddie, 0, 5), low = Spawn(Hero.baddie, 0, 10), early = Spawn(Hero.baddie, 0, 15);
		// This bullet shares its place with early, so their contact falls in the first Step,
		// before early's level is set to 50.
		Spawn(Hero.bullet, 0, 15);
		Engine.Step();
		badshoot script = high.GetComponent<badshoot>(), other = low.GetComponent<badshoot>(), hit = early.GetComponent<badshoot>();
		Private(script, "enemylevel").SetValue(script, 50f);
		Private(other, "enemylevel").SetValue(other, 30f);
		// Shot while still popping up, a level above forty does not fire.
		Private(hit, "enemylevel").SetValue(hit, 50f);
		Assert.Equal(new[] { "pop1", "pop2", "pop3" }, Sprites(high, 22));
		GameObject fired = Assert.Single(All("badbullet(Clone)"));
		// Only high fires, and the shot leaves 0.7 to its left and 0.1 lower, at (-0.7, 4.9). With
		// a reach of 0.1 + 0.5 = 0.6, that shot does not touch high.
		Assert.Equal(-0.7f, fired.transform.position.x, 4);
		Assert.Equal(4.9f, fired.transform.position.y, 4);
		Assert.Equal(new[] { "dakkadakka" }, AudioSource.played);
		Assert.Equal("bloke", Sprites(high, 1)[0]);

		Spawn(Hero.bullet, 0, 5);
		// A bullet hits high and a falling care package hits low, and both end on die14 with their
		// tags removed.
		Spawn(Hero.carepackage, 0, 10);
		Assert.Equal(new[] { "bloke", "die11", "die12", "die13", "die14" }, Sprites(high, 80));
		Assert.Equal("die14", low.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Untagged", high.tag);
		Assert.Equal("Untagged", low.tag);
	}

	[Fact]
	public void ClothesIsTintedPopsUpAndDiesToABullet()
	{
		GameObject body = Spawn(Hero.clothes, 0, 5);
		Assert.Equal(new[] { "pop1", "pop2", "pop3", "bloke" }, Sprites(body, 25));
		Color tint = body.GetComponent<SpriteRenderer>().material.colors["_Color"];
		Assert.InRange(tint.r + tint.g + tint.b, 0.01f, 1.2f);
		Assert.Equal(0.2f, tint.a);
		Spawn(Hero.bullet, 0, 5);
		Assert.Equal(new[] { "bloke", "die11", "die12", "die13", "die14" }, Sprites(body, 80));
	}

	[Fact]
	public void CarepackageFallsAndLandsTaggedUnlessABulletEnteredIt()
	{
		GameObject drop = Spawn(Hero.carepackage, 0, 3), shot = Spawn(Hero.carepackage, 3, 3);
		// The bullet overlaps only the package at x 3, so that package lands at the same height as
		// the other but stays Untagged.
		Spawn(Hero.bullet, 3, 3);
		Until(() => drop.tag == "fallenpackage", 60);
		float landed = drop.transform.position.y;
		Assert.InRange(landed, -0.5f, -0.1558831f);
		Steps(20);
		Assert.Equal(landed, drop.transform.position.y);
		Assert.True(drop.GetComponent<Rigidbody2D>().asleep);
		Assert.Equal(landed, shot.transform.position.y, 4);
		Assert.Equal("Untagged", shot.tag);
	}

	[Fact]
	public void AscendSinksRightOfSixUntilFourPointThreeThenRisesOnlyLeftOfIt()
	{
		GameObject sign = new GameObject("sign"), left = new GameObject("left");
		sign.AddComponent<ascend>();
		left.AddComponent<ascend>();
		sign.transform.position = new Vector3(7, 5, 0);
		left.transform.position = new Vector3(5, 5, 0);
		Engine.Step();
		// At x 7 the sign sinks 0.1 in one step, from 5 to 4.9.
		Assert.Equal(4.9f, sign.transform.position.y, 4);
		Until(() => sign.transform.position.y <= 4.3f, 10);
		Steps(3);
		Assert.InRange(sign.transform.position.y, 4.19f, 4.3f);
		// Moved to x 5, the sign climbs about 0.1 a step, while left, which began at 5, is still
		// at 5.
		sign.transform.position.x = 5;
		Steps(2);
		Assert.InRange(sign.transform.position.y, 4.39f, 4.5f);
		Assert.Equal(5, left.transform.position.y);
	}

	[Fact]
	public void SetnumberWritesItsTextIntoScore()
	{
		Engine.Step();
		new GameObject("number").AddComponent<setnumber>();
		Engine.Step();
		Assert.Equal("new Text u want to see", Text("Score"));
	}
}
