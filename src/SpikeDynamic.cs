/*
 * Cycles a spike by scaling its height. After an initial offset it shrinks to zero, waits
 * disabledTime, grows back to full height, waits enabledTime, then shrinks again. Shrinking and
 * growing change the Y scale by speed per second. While Resetter.resetScene is raised, the spike
 * is forced to full height and restarted from the offset phase with all timers refilled.
 */
using UnityEngine;

public class SpikeDynamic : MonoBehaviour {

	private const int SPIKE_OFFSET = 0;
	private const int SPIKE_DISABLED = 1;
	private const int SPIKE_ENABLED = 2;
	private const int SPIKE_SLIDE_OUT = 3;
	private const int SPIKE_SLIDE_IN = 4;

	public float offsetTime;
	public float disabledTime;
	public float enabledTime;
	public float speed;

	private int spikeStatus;
	private float scaleY = 1;
	private float disabledTimeLeft;
	private float enabledTimeLeft;
	private float offsetTimeLeft;

	void Start () {
		spikeStatus = SPIKE_OFFSET;
		disabledTimeLeft = disabledTime;
		enabledTimeLeft = enabledTime;
		offsetTimeLeft = offsetTime;
	}
	
	void Update () {
		if (Resetter.resetScene) {
			transform.localScale = new Vector3(transform.localScale.x, 1, transform.localScale.z);
			setSpikeStatus(SPIKE_OFFSET);
		}
		switch(spikeStatus) {
			case SPIKE_OFFSET :
				if (offsetTimeLeft > 0) {
					offsetTimeLeft -= Time.deltaTime;
				} else {
					spikeStatus = SPIKE_SLIDE_OUT;
				}
				break;
			case SPIKE_DISABLED :
				if (disabledTimeLeft > 0) {
					disabledTimeLeft -= Time.deltaTime;
				} else {
					spikeStatus = SPIKE_SLIDE_IN;
				}
				break;
			case SPIKE_ENABLED :
				if (enabledTimeLeft >0) {
					enabledTimeLeft -= Time.deltaTime;
				} else {
					spikeStatus = SPIKE_SLIDE_OUT;
				}
				break;
			case SPIKE_SLIDE_OUT :
				if (transform.localScale.y > 0) {
					// With speed 2 a full retract takes half a second; a step that lands below
					// zero is clamped to 0 by the else branch next frame.
					scaleY = transform.localScale.y - Time.deltaTime * speed;
					transform.localScale = new Vector3(transform.localScale.x, scaleY, transform.localScale.z);
				} else {
					disabledTimeLeft = disabledTime;
					transform.localScale = new Vector3(transform.localScale.x, 0, transform.localScale.z);
					spikeStatus = SPIKE_DISABLED;
					// Sleeping the rigidbody while retracted pauses its physics; SLIDE_IN wakes it
					// before growing back.
					rigidbody2D.Sleep();
				}
				break;
			case SPIKE_SLIDE_IN :
				if (transform.localScale.y < 1) {
					if (rigidbody2D.IsSleeping()) {
						rigidbody2D.WakeUp();
					}
					scaleY = transform.localScale.y + Time.deltaTime * speed;
					transform.localScale = new Vector3(transform.localScale.x, scaleY, transform.localScale.z);
				} else {
					enabledTimeLeft = enabledTime;
					transform.localScale = new Vector3(transform.localScale.x, 1, transform.localScale.z);
					spikeStatus = SPIKE_ENABLED;
				}
				break;
		}
	}

	/// <summary>
	/// Refills all three timers, so whichever state is entered starts with a full countdown.
	/// </summary>
	public void setSpikeStatus (int status) {
		spikeStatus = status;
		disabledTimeLeft = disabledTime;
		enabledTimeLeft = enabledTime;
		offsetTimeLeft = offsetTime;
	}
}
