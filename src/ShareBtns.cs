/*
 * Opens a web share page in the browser with the configured text appended as a query parameter,
 * escaped so that spaces, colons and slashes in the message survive inside the URL.
 */
using UnityEngine;

public class ShareBtns : MonoBehaviour {

	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	private const string FACEBOOK_ADDRESS = "https://www.facebook.com/sharer/sharer.php";
	
	// Google play address
	public string textToDisplayTwitter = "I play Android game GearAvity: https://play.google.com/store/apps/details?id=ru.zentemex.gearavity";
	public string textToDisplayFacebook = "https://play.google.com/store/apps/details?id=ru.zentemex.gearavity";

    public void ShareToTwitter () {
		Application.OpenURL (TWITTER_ADDRESS + "?text=" + WWW.EscapeURL(textToDisplayTwitter));
	}

	public void ShareToFacebook () {
		Application.OpenURL (FACEBOOK_ADDRESS + "?u=" + WWW.EscapeURL(textToDisplayFacebook));
	}
}
