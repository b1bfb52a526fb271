// Plays the engine's part for the game's scripts: builds the objects as a scene would,
// sets their fields, sends Start once and Update frame by frame, and gives input on the way.
using System;
using UnityEngine;

public class Program {

	/// <summary>
	/// Input for a frame is set before that frame's Update, so each script reads it in the same
	/// frame; 50 frames of 0.1 s cover five seconds.
	/// </summary>
	static void Main () {
		Screen.width = 800;
		Time.deltaTime = 0.1f;
		Slider slider = pages(1);
		SpikeDynamic timedSpike = spikeDynamic();
		SpikeTriggered triggeredSpike = create<SpikeTriggered>("Triggered spike");
		triggeredSpike.speed = 5;
		GameObject tutorial = create<Tutorial>("Tutorial").gameObject;
		tutorial.AddComponent<Animator>();
		// Array order is the order of Start and Update in each frame.
		GameObject[] scene = { create<Resetter>("Resetter").gameObject, slider.gameObject, timedSpike.gameObject, triggeredSpike.gameObject, tutorial };
		foreach (GameObject o in scene) o.SendMessage("Start");
		Console.WriteLine("Level pages at start: " + dots(slider));

		string timedY = "", triggeredY = "";
		for (int frame = 0; frame < 50; frame++) {
			Input.horizontal = frame == 0 ? 1 : 0;
			// Frames 3 to 5 swipe 300 px left; frame 6 empties the static touch array, or the
			// Ended touch would be read again each frame.
			if (frame == 3) touch(TouchPhase.Began, 600);
			if (frame == 4) touch(TouchPhase.Moved, 300);
			if (frame == 5) touch(TouchPhase.Ended, 300);
			if (frame == 6) Input.touches = new Touch[0];
			if (frame == 10) triggeredSpike.setSpikeStatus(SpikeTriggered.SPIKE_SLIDE_OUT);
			// By the reset test, the Resetter clears both flags on its third Update after they are
			// set: here on frame 40, before the spikes update, so the spikes see the reset on
			// frames 38 and 39.
			if (frame == 38) {
				Resetter.resetScene = MainScript.buttonsDisabled = true;
				Console.WriteLine("Frame 38, a life is lost: resetScene " + Resetter.resetScene + ", buttonsDisabled " + MainScript.buttonsDisabled);
			}
			frames(1, scene);
			if (frame == 2) {
				// GetComponent gives null in the stub only when the GameObject itself is marked
				// destroyed, and a destroyed object gets no more messages.
				tutorial.SendMessage("destroyTutorial");
				Console.WriteLine("Tutorial after destroyTutorial: gone " + (tutorial.GetComponent<Tutorial>() == null));
			}
			if (frame == 4) Console.WriteLine("Level pages, touch moved 300 px left: isSliding " + Slider.isSliding + ", x " + slider.transform.position.x.ToString("0.00"));
			if (frame == 40) Console.WriteLine("Frame 40: resetScene " + Resetter.resetScene + ", buttonsDisabled " + MainScript.buttonsDisabled);
			timedY += timedSpike.transform.localScale.y.ToString("0.#") + " ";
			triggeredY += triggeredSpike.transform.localScale.y.ToString("0.#") + " ";
		}
		Console.WriteLine("Level pages after release: isSliding " + Slider.isSliding + ", x " + slider.transform.position.x.ToString("0.00") + ", " + dots(slider));
		Console.WriteLine("Timed spike scale Y, frame by frame:     " + timedY);
		Console.WriteLine("Triggered spike scale Y, frame by frame: " + triggeredY);
		ShareBtns shareBtns = create<ShareBtns>("Share");
		shareBtns.ShareToTwitter();
		shareBtns.ShareToFacebook();
	}

	public static T create<T> (string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// With pages 12.8 units apart, page n rests at x -12.8 × (n - 1): 0, -12.8 and -25.6, which is
	/// minimumPosition.
	/// </summary>
	public static Slider pages (int currentSlide) {
		Slider slider = create<Slider>("Pages");
		slider.pages = 3;
		slider.speed = 5;
		slider.minimumPosition = -25.6f;
		slider.slideWidth = 12.8f;
		slider.sensitivity = 0.2f;
		slider.currentSlide = currentSlide;
		slider.slideLenghtToBlockButtons = 20;
		slider.paginationContainer = new GameObject("Pagination");
		// Parenting lets dots and the tests' FindChild reach the items; dots reads each sprite's
		// name, so it is called only after Start.
		for (int i = 1; i <= 3; i++) {
			PaginationItem item = create<PaginationItem>("Item " + i);
			item.transform.parent = slider.paginationContainer.transform;
			item.gameObject.AddComponent<SpriteRenderer>();
			item.normalSprite = new Sprite { name = "normal" };
			item.activeSprite = new Sprite { name = "ACTIVE" };
		}
		return slider;
	}

	/// <summary>
	/// At 0.1 s a frame, offsetTime 0.5 and the 1 s times are 5 and 10 frames.
	/// </summary>
	public static SpikeDynamic spikeDynamic () {
		SpikeDynamic spike = create<SpikeDynamic>("Timed spike");
		spike.gameObject.AddComponent<Rigidbody2D>();
		spike.offsetTime = 0.5f;
		spike.disabledTime = 1;
		spike.enabledTime = 1;
		spike.speed = 5;
		return spike;
	}

	/// <summary>
	/// Replaces all touches with one at height 300, so touchCount is 1.
	/// </summary>
	public static void touch (TouchPhase phase, float x) {
		Input.touches = new Touch[] { new Touch { phase = phase, position = new Vector2(x, 300) } };
	}

	public static void frames (int count, params GameObject[] objects) {
		for (int i = 0; i < count; i++) foreach (GameObject o in objects) o.SendMessage("Update");
	}

	static string dots (Slider slider) {
		string text = "";
		foreach (Transform item in slider.paginationContainer.transform) {
			text += item.gameObject.name + " " + item.GetComponent<SpriteRenderer>().sprite.name + " ";
		}
		return text;
	}
}
