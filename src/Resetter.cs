/*
 * Once resetScene is raised, it stays true until iterator passes 1, then clears and re-enables
 * buttons.
 */
using UnityEngine;

public class Resetter : MonoBehaviour {

	public static bool resetScene = false;
	
	private int iterator;
	
	void Start () {
		resetScene = false;
		iterator = 0;
	}
	
	void Update () {
		if (iterator > 1) {
			resetScene = false;
			iterator = 0;
			MainScript.buttonsDisabled = false;
		}
		if (resetScene) {
			iterator++;
		}
	}
}
