/*
 * Checks the scripts against the scene from Scene.Build. xUnit makes a new class instance for
 * every test, so the constructor rebuilds the scene and lays out the rings before each one. Static
 * state outlives that rebuild: the mouse flag is reset here, but MonoBehaviour.time keeps running,
 * so timings are measured from a test's own start. Step drops coroutines from an earlier scene
 * once their owner is gone from the scene list. The earlier tests check each placement and
 * removal; the last three drive the intro's typing through Step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Tests on the example's scene: each thing the scripts do, then the branches it rests on.
public class ScriptTests
{
	readonly LevelStatsScript stats;
	readonly RingAsembly ring1;
	readonly DiskScript disk1;

	public ScriptTests()
	{
		// Input.held is static, so a value left true by the mouse test is cleared before the scene
		// is built.
		Input.held[0] = false;
		Scene.Build();
		Scene.generator.BuildRing();
		stats = GameObject.Find("LevelMenu").GetComponent<LevelStatsScript>();
		ring1 = stats.rings[0].GetComponent<RingAsembly>();
		disk1 = ring1.GetComponent<DiskScript>();
	}

	static void Near(float x, float y, Vector3 v)
	{
		// A precision of 3 rounds both values to three decimals; z is not checked.
		Assert.Equal(x, v.x, 3);
		Assert.Equal(y, v.y, 3);
	}

	static float TypeText()
	{
		float start = MonoBehaviour.time;
		// Small 0.001 s frames keep the measured time close to the moment the button turns on; the
		// 10 s cap ends the loop if it never does.
		while (!Scene.startButton.interactable && MonoBehaviour.time < start + 10)
			MonoBehaviour.Step(0.001f);
		return MonoBehaviour.time - start;
	}

	[Fact]
	public void BuildRing()
	{
		Transform outer = Scene.generator.parent;
		// After a peg is placed on the outer ring, a second BuildRing on the laid-out scene must
		// still give the layout asserted below.
		outer.GetComponent<RingAsembly>().MakePeg();
		Scene.generator.BuildRing();
		Assert.Equal(8, outer.childCount);
		Assert.Equal(new bool[4], stats.lockedRings);
		Assert.Equal(5, Camera.main.orthographicSize);
		// Five slots: the four blocks, numbered 1 to 4, and the outer ring, which is expected to
		// share index 4.
		Assert.Equal(new[] { 1, 2, 3, 4, 4 }, stats.rings.Select(r => r.GetComponent<RingAsembly>().ringIndex));
		// Scene.Build sets ringCount to 3 and turns every block's collider off, so only the fourth
		// block is expected to stay off.
		Assert.Equal(new[] { true, true, true, false }, stats.rings.Take(4).Select(r => r.GetComponent<CircleCollider2D>().enabled));
		// Scene.Build paints the blocks grey; an active block is expected back at white.
		Assert.Equal(new Color(1, 1, 1), stats.rings[2].GetComponent<SpriteRenderer>().color);
		Assert.True(stats.rings[4].GetComponent<DiskScript>().outerRing);
	}

	[Fact]
	public void RemoveRings()
	{
		GameObject block = stats.rings[0];
		Scene.generator.RemoveRings();
		Assert.DoesNotContain(block, GameObject.scene);
		Assert.Equal(0, Scene.generator.parent.childCount);
		// Every slot must be set back to null, because removing an object from the scene does not
		// null references to it.
		Assert.Equal(new GameObject[5], stats.rings);
	}

	[Fact]
	public void SetRotation()
	{
		ring1.rotIndex = 3;
		ring1.SetRotation();
		Assert.Equal(90, ring1.transform.rotation.eulerAngles.z, 3);
		Assert.Equal(90, disk1.startAngle);
		Assert.Equal(90, disk1.targetAngle);
	}

	[Fact]
	public void MakeKeyOnATurnedRing()
	{
		RingAsembly ring2 = stats.rings[1].GetComponent<RingAsembly>();
		ring2.rotIndex = 2;
		ring2.SetRotation();
		ring2.keySpawnRot = 3;
		ring2.MakeKey();
		KeyScript key = ring2._SETKEYS.Single();
		// KeyScript sits on the KeySprite child, so its parent is the placed key's root, expected
		// 2.5 units left of the centre.
		Near(-2.5f, 0, key.transform.parent.position);
		Assert.Equal(2, key.ringIndex);
		Assert.Equal("Disk2", key.GetComponent<SpriteRenderer>().sortingLayerName);
	}

	[Fact]
	public void MakePeg()
	{
		ring1.pegSpawnRot = 1;
		ring1.MakePeg();
		PegScript peg = ring1._SETPEGS.Single();
		Assert.Equal(45, peg.transform.rotation.eulerAngles.z, 3);
		// 1.0607 is 1.5 times sin 45 degrees, so the peg sits 1.5 units from the centre, at 135
		// degrees.
		Near(-1.0607f, 1.0607f, peg.transform.position);
		// Scene.Peg puts the shadow at local (0.1, -0.1); after the 45 degree turn it is expected
		// to keep that offset in world space rather than turn with the peg.
		Near(0.1f, -0.1f, peg.shadow.position - peg.transform.position);
		Assert.Equal(new[] { peg }, disk1.pegs);
	}

	[Fact]
	public void MakeSlider()
	{
		ring1.slideSpawnRot = 5;
		ring1.MakeSlider();
		SlidePlatformScript slider = ring1._SETSLIDERS.Single();
		PegScript peg = slider.heldObject.myPeg;
		// (-0.3882, -1.4489) is also 1.5 units from the centre, at 255 degrees.
		Near(-0.3882f, -1.4489f, slider.transform.position);
		Assert.Same(disk1, slider.myRing);
		Assert.Same(ring1.transform, slider.heldObject.transform.parent);
		Assert.Equal(new[] { peg }, disk1.pegs);
		Near(0.1f, -0.1f, peg.shadow.position - peg.transform.position);
		RingAsembly outer = stats.rings[4].GetComponent<RingAsembly>();
		outer.MakeSlider();
		Assert.Same(outer.GetComponent<DiskScript>(), outer._SETSLIDERS[0].myRing);
	}

	[Fact]
	public void SliderHoldingNothing()
	{
		// This edits the slider template, which Scene.Build makes anew for the next test.
		ring1._SLIDERS[0].GetComponent<SlidePlatformScript>().heldObject = null;
		ring1.MakeSlider();
		Assert.Empty(disk1.pegs);
		ring1.RemoveSliders();
		Assert.Equal(0, ring1.transform.childCount);
	}

	[Fact]
	public void MakeStarPath()
	{
		ring1.starSpawnRot = 6;
		ring1.MakeStarPath();
		// Step 6 is expected to land straight below the centre, 1.5 units down.
		Near(0, -1.5f, ring1._SETSTARS.Single().transform.position);
	}

	[Fact]
	public void RemoveItems()
	{
		ring1.MakeKey();
		ring1.MakePeg();
		ring1.MakeSlider();
		ring1.MakeStarPath();
		ring1.RemoveKeys();
		ring1.RemovePegs();
		// RemovePegs is expected to leave the peg the slider carries, which goes only with
		// RemoveSliders.
		Assert.Equal(new[] { ring1._SETSLIDERS[0].heldObject.myPeg }, disk1.pegs);
		ring1.RemoveSliders();
		ring1.RemoveStarPath();
		Assert.Equal(0, ring1.transform.childCount);
		// Concat<Object> joins lists of different element types, so one assertion checks that all
		// five are empty.
		Assert.Empty(disk1.pegs.Concat<Object>(ring1._SETKEYS).Concat(ring1._SETPEGS).Concat(ring1._SETSLIDERS).Concat(ring1._SETSTARS));
	}

	[Fact]
	public void WallSetUpAndAColourOutsideTheFour()
	{
		WallAsembly wall = Scene.wall;
		wall.width = 3;
		wall.startTarget = 2;
		wall.max = 4;
		wall.locked = true;
		wall.color = 2;
		wall.SetWallDimensions();
		wall.SetLocked();
		wall.SetColor();
		WallScript steps = wall.GetComponent<WallScript>();
		Assert.Equal(3, wall.GetComponent<BoxCollider2D>().size.x);
		Assert.Equal(new[] { 2, 2, 4 }, new[] { (int)steps.target.x, steps.stepIndex, steps.maxSteps });
		Near(2, 0, wall.transform.position);
		Assert.True(wall.GetComponent<LockScript>().locked);
		// Colour 2 is expected to tag the wall RedLock, and colour 4 to leave that tag unchanged.
		Assert.Equal("RedLock", wall.gameObject.tag);
		wall.color = 4;
		wall.SetColor();
		Assert.Equal("RedLock", wall.gameObject.tag);
	}

	[Fact]
	public void AddAndRemoveWalls()
	{
		Scene.wall.width = 3;
		Scene.wall.AddWall();
		Scene.wall.AddWall();
		// With width 3, two added segments are expected at local x -0.5 and 0.5.
		Assert.Equal(new[] { -0.5f, 0.5f }, Scene.wall.wallComponents.Select(w => w.transform.localPosition.x));
		Scene.wall.RemoveWalls();
		Assert.Equal(0, Scene.wall.transform.childCount);
		Assert.Empty(Scene.wall.wallComponents);
	}

	[Fact]
	public void IntroTypesAfterTwoSeconds()
	{
		// The first frame sends Start, which is expected to raise isUp at once.
		MonoBehaviour.Step(0.01f);
		Assert.True(Scene.intro.GetComponent<Animator>().GetBool("isUp"));
		// At 1.99 s the text is still empty; by 2.02 s the first letter and its sound have come.
		MonoBehaviour.Step(1.98f);
		Assert.Equal("", Scene.intro.textField.text);
		MonoBehaviour.Step(0.03f);
		Assert.Equal("T", Scene.intro.textField.text);
		Assert.True(Scene.intro.typeSound.isPlaying);
		Assert.InRange(Scene.intro.typeSound.pitch, 0.8f, 1.2f);
		// The rest of the text is expected to take 1.2 to 1.3 s, with the scene's backslash-n
		// turned into a real newline.
		Assert.InRange(TypeText(), 1.2f, 1.3f);
		Assert.Equal("Turn the rings.\nFind the keys.", Scene.intro.textField.text);
	}

	[Fact]
	public void HoldingMouseButtonZeroSkipsThePauses()
	{
		Input.held[0] = true;
		// This is measured from the first frame, so it includes the opening wait; without the
		// button held, the test above comes to about 3.2 to 3.3 s.
		Assert.InRange(TypeText(), 2.4f, 2.55f);
	}

	[Fact]
	public void StartButtonWorksOnlyOnceTyped()
	{
		// At 2.5 s typing is still going, so the button is not interactable and the click is
		// dropped.
		MonoBehaviour.Step(2.5f);
		Scene.startButton.Click();
		Assert.True(Scene.intro.GetComponent<Animator>().GetBool("isUp"));
		TypeText();
		Scene.startButton.Click();
		Assert.False(Scene.intro.GetComponent<Animator>().GetBool("isUp"));
	}
}
