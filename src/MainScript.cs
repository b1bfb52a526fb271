/*
 * Holds buttonsDisabled, a static flag set along with Resetter.resetScene that the reset clears.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {

	public static bool buttonsDisabled;

}
