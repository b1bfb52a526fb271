/*
 * Holds a spike at full or zero height, or shrinks it once something calls setSpikeStatus with
 * SLIDE_OUT, ending at zero height. A raised reset flag restores full height.
 */
using UnityEngine;

public class SpikeTriggered : MonoBehaviour {

	public const int SPIKE_DISABLED = 1;
	public const int SPIKE_ENABLED = 2;
	public const int SPIKE_SLIDE_OUT = 3;
	
	public float speed;

	private int spikeStatus;
	private float scaleY = 1;

	void Start () {
		setSpikeStatus(SPIKE_ENABLED);
	}
	
	void Update () {
		if (Resetter.resetScene) {
			setSpikeStatus(SPIKE_ENABLED);
		}
		switch(spikeStatus) {
			case SPIKE_ENABLED :
				transform.localScale = new Vector3(transform.localScale.x, 1, transform.localScale.z);
				break;
			case SPIKE_DISABLED :
				transform.localScale = new Vector3(transform.localScale.x, 0, transform.localScale.z);
				break;
			case SPIKE_SLIDE_OUT :
				if (transform.localScale.y > 0) {
					// A shrink step that goes below zero is corrected when DISABLED forces scale
					// 0.
					scaleY = transform.localScale.y - Time.deltaTime * speed;
					transform.localScale = new Vector3(transform.localScale.x, scaleY, transform.localScale.z);
				}
				else {
					setSpikeStatus(SPIKE_DISABLED);
				}
				break;
		}
	}

	public void setSpikeStatus (int status) {
		spikeStatus = status;
	}
}
