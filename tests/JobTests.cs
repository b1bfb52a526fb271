/*
 * Checks the game scripts frame by frame through page positions, spike scales, reset flags and the
 * console lines the stubs print. Input, engine values, Resetter.resetScene and the console writer
 * are static, so tests run one at a time and the constructor resets the values most tests change;
 * xUnit's new instance per test gives each test an empty buffer.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its objects and sends Start and Update with the example's helpers, as the example does.
public class JobTests {

	StringWriter output = new StringWriter();

	public JobTests () {
		Screen.width = 800;
		Time.deltaTime = 0.1f;
		Input.horizontal = 0;
		Resetter.resetScene = false;
		System.Console.SetOut(output);
	}

	/// <summary>
	/// A page counts as active when its renderer holds the very Sprite object set as activeSprite.
	/// </summary>
	static bool active (Slider slider, int i) {
		Transform item = slider.paginationContainer.transform.FindChild("Item " + i);
		return item.GetComponent<SpriteRenderer>().sprite == item.GetComponent<PaginationItem>().activeSprite;
	}

	/// <summary>
	/// One swipe from a given page: isSliding is checked after the Moved frame, then 30 frames (3
	/// s) let the page settle; newPage must end at -12.8 × (newPage - 1), page 3 at -25.6, to three
	/// decimals, with only its dot active.
	/// </summary>
	static void swipe (int page, float from, float to, bool sliding, int newPage) {
		Slider slider = Program.pages(page);
		slider.gameObject.SendMessage("Start");
		Program.touch(TouchPhase.Began, from);
		Program.frames(1, slider.gameObject);
		Program.touch(TouchPhase.Moved, to);
		Program.frames(1, slider.gameObject);
		Assert.Equal(sliding, Slider.isSliding);
		Program.touch(TouchPhase.Ended, to);
		Program.frames(1, slider.gameObject);
		Input.touches = new Touch[0];
		Program.frames(30, slider.gameObject);
		Assert.False(Slider.isSliding);
		Assert.Equal(-12.8f * (newPage - 1), slider.transform.position.x, 3);
		for (int i = 1; i <= 3; i++) Assert.Equal(i == newPage, active(slider, i));
	}

	[Fact]
	public void pagesSnapByDirectionAndSensitivityWithinBounds () {
		// Left 300 px turns the page, right 100 px is expected not to slide, right 300 px turns
		// back, and the last page ignores a left swipe.
		swipe(1, 600, 300, true, 2);
		swipe(2, 300, 400, false, 2);
		swipe(2, 300, 600, true, 1);
		swipe(3, 600, 300, true, 3);
	}

	[Fact]
	public void timedSpikeRetractsSleepsExtendsAndResets () {
		SpikeDynamic spike = Program.spikeDynamic();
		spike.gameObject.SendMessage("Start");
		// At 0.1 s a frame: still up after 5 frames (offset 0.5 s), down and asleep 5 later, up
		// again by frame 25, down by 37, and one frame with resetScene set brings it back up.
		Program.frames(5, spike.gameObject);
		Assert.Equal(1, spike.transform.localScale.y);
		Program.frames(5, spike.gameObject);
		Assert.True(spike.transform.localScale.y == 0 && spike.rigidbody2D.IsSleeping());
		Program.frames(15, spike.gameObject);
		Assert.Equal(1, spike.transform.localScale.y);
		Program.frames(12, spike.gameObject);
		Assert.Equal(0, spike.transform.localScale.y);
		Resetter.resetScene = true;
		Program.frames(1, spike.gameObject);
		Assert.Equal(1, spike.transform.localScale.y);
	}

	[Fact]
	public void triggeredSpikeRetractsOnlyWhenSetAndResets () {
		SpikeTriggered spike = Program.create<SpikeTriggered>("Spike");
		spike.speed = 5;
		spike.gameObject.SendMessage("Start");
		Program.frames(5, spike.gameObject);
		Assert.Equal(1, spike.transform.localScale.y);
		spike.setSpikeStatus(SpikeTriggered.SPIKE_SLIDE_OUT);
		// The spike stays up until told; 8 frames after SPIKE_SLIDE_OUT it is fully in.
		Program.frames(8, spike.gameObject);
		Assert.Equal(0, spike.transform.localScale.y);
		Resetter.resetScene = true;
		Program.frames(1, spike.gameObject);
		Assert.Equal(1, spike.transform.localScale.y);
	}

	[Fact]
	public void resetDropsAfterTwoFramesAndEnablesButtons () {
		GameObject resetter = Program.create<Resetter>("Resetter").gameObject;
		resetter.SendMessage("Start");
		Resetter.resetScene = MainScript.buttonsDisabled = true;
		Program.frames(2, resetter);
		Assert.True(Resetter.resetScene);
		Program.frames(1, resetter);
		Assert.False(Resetter.resetScene || MainScript.buttonsDisabled);
	}

	[Fact]
	public void shareOpensEscapedAddresses () {
		ShareBtns shareBtns = Program.create<ShareBtns>("Share");
		shareBtns.ShareToTwitter();
		shareBtns.ShareToFacebook();
		// Spaces come out as + and reserved signs percent-encoded, as WebUtility.UrlEncode does;
		// the stub's OpenURL prints one line per call.
		string escaped = "https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dru.zentemex.gearavity\n";
		Assert.Equal("open http://twitter.com/intent/tweet?text=I+play+Android+game+GearAvity%3A+" + escaped + "open https://www.facebook.com/sharer/sharer.php?u=" + escaped, output.ToString());
	}

	[Fact]
	public void tutorialClosesOnKeyOrOneTouchAndDestroysItself () {
		GameObject tutorial = Program.create<Tutorial>("Tutorial").gameObject;
		tutorial.AddComponent<Animator>();
		tutorial.SendMessage("Start");
		// Two touches are expected not to close the tutorial; one touch does, and the horizontal
		// axis alone does too, each firing closeTutorial once.
		Input.touches = new Touch[2];
		Program.frames(1, tutorial);
		Assert.Equal("", output.ToString());
		Input.touches = new Touch[1];
		Program.frames(1, tutorial);
		Input.touches = new Touch[0];
		Input.horizontal = 1;
		Program.frames(1, tutorial);
		Assert.Equal("Tutorial: animator trigger closeTutorial\nTutorial: animator trigger closeTutorial\n", output.ToString());
		tutorial.SendMessage("destroyTutorial");
		Assert.Null(tutorial.GetComponent<Tutorial>());
	}
}
