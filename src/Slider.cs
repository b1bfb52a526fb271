/*
 * Drags a horizontal strip of pages with the first touch and snaps it to a page when released.
 * During a drag the strip follows the finger. From release on, every frame rounds the position to
 * a multiple of slideWidth, biased by swipe direction, clamps it and eases towards it. The static
 * isSliding flag is raised once a drag passes a percentage of screen width, and cleared on
 * release.
 */
using UnityEngine;

public class Slider : MonoBehaviour {

	public int pages;

	public float speed;
	public float minimumPosition;
	public float maximumPosition;
	public float slideWidth;
	public float sensitivity;
	public int currentSlide;
	public int slideLenghtToBlockButtons;

	public GameObject paginationContainer;

	public static bool isSliding;

	private float startTouchPosition;
	private float endTouchPosition;
	private float startSlidePosition;
	private float newSlidePosition;
	private bool autoPosition = true;

	void Start () {
		// Page 1 sits at x 0, page 2 at -slideWidth, so page positions are zero or negative.
		transform.position = new Vector3 (-slideWidth * (currentSlide - 1), 0, 0);
		setPaginationItemActive(currentSlide);
	}

	void Update () {
		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				autoPosition = false;
				startTouchPosition = Input.GetTouch(0).position.x;
				startSlidePosition = transform.position.x;
			}
		}

		if (Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Moved) {
				// Drags are applied only while the strip is within a tenth of a slide beyond its
				// limits; once past, it stops following until release.
				if (transform.position.x >= minimumPosition - slideWidth * 0.1 && transform.position.x <= maximumPosition + slideWidth * 0.1) {
					transform.position = new Vector3(startSlidePosition + convertTouchToWorld(Input.GetTouch(0).position.x - startTouchPosition), 0, 0);
					// Screen.width / 100 is integer division, so the threshold is a percentage of
					// screen width: on a 1080-pixel screen, a value of 10 means 108 pixels.
					if (Mathf.Abs(Input.GetTouch(0).position.x - startTouchPosition) / (Screen.width / 100) > slideLenghtToBlockButtons)
						isSliding = true;
				}
			}
		}

		if (Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Ended) {
				endTouchPosition = Input.GetTouch(0).position.x;
				autoPosition = true;
				isSliding = false;
				newSlidePosition = mathRoundCustom(transform.position.x / slideWidth) * slideWidth;
				newSlidePosition = Mathf.Clamp(newSlidePosition, minimumPosition, maximumPosition);
				// Page number from position: -2 * slideWidth gives page 3.
				setPaginationItemActive((int)Mathf.Abs(newSlidePosition / slideWidth) + 1);
			}
		}

		if (autoPosition) {
			newSlidePosition = mathRoundCustom(transform.position.x / slideWidth) * slideWidth;
			newSlidePosition = Mathf.Clamp(newSlidePosition, minimumPosition, maximumPosition);
			transform.position = new Vector3(Mathf.Lerp(transform.position.x, newSlidePosition, speed * Time.deltaTime), 0, 0);
		}
	}

	/*
	 * Floating point rounding
	 */

	private float mathRoundCustom(float f) {
		// sensitivity is the fraction of a slide a swipe must cover to turn the page: with 0.2 and
		// f = -1.3, a rightward swipe gives -1 and a leftward one gives -2.
		if (startTouchPosition < endTouchPosition) {
			if (f - Mathf.Ceil(f) >= -(1 - sensitivity)) {
				return Mathf.Ceil(f);
			}
			return Mathf.Floor(f);
		} else {
			if (f - Mathf.Ceil(f) <= -(0 + sensitivity)) {
				return Mathf.Floor(f);
			}
			return Mathf.Ceil(f);
		}
	}

	private float convertTouchToWorld(float f) {
		// Treats the screen width as 12.8 world units, so a full-width drag moves the strip 12.8.
		return 128f/ 10f * f / Screen.width;
	}

	private void setPaginationItemActive(int i) {
		// Resets every dot to normal, then marks the child named "Item i"; each child needs a
		// SpriteRenderer and PaginationItem.
		foreach (Transform child in paginationContainer.transform) { 
			child.GetComponent<SpriteRenderer>().sprite = child.GetComponent<PaginationItem>().normalSprite;
		}
		paginationContainer.transform.FindChild("Item " + i).GetComponent<SpriteRenderer>().sprite = paginationContainer.transform.FindChild("Item " + i).GetComponent<PaginationItem>().activeSprite;
	}
}
