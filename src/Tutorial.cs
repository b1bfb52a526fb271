/*
 * Fires the closing animation trigger on any horizontal axis input or exactly one touch;
 * destroyTutorial removes the whole object.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

	private Animator tutorialAnimator;
	private bool animating;

	void Start () {
		animating = false;
		tutorialAnimator = GetComponent<Animator>();
	}
	
	void Update () {
		if (!animating) {
			if (Input.GetAxis("Horizontal") != 0 || Input.touchCount == 1) {
				tutorialAnimator.SetTrigger("closeTutorial");
			}
		}
	}
	
	void destroyTutorial () {
		Destroy(gameObject);
	}
}
