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
	private float dtd;
	private float etd;
	private float otd;

	void Start () {
		spikeStatus = SPIKE_OFFSET;
		dtd = disabledTime;
		etd = enabledTime;
		otd = offsetTime;
	}
	
	void Update () {
		if (Resetter.resetScene) {
			transform.localScale = new Vector3(transform.localScale.x, 1, transform.localScale.z);
			setSpikeStatus(SPIKE_OFFSET);
		}
		switch(spikeStatus) {
			case SPIKE_OFFSET :
				if (otd > 0) {
					otd -= Time.deltaTime;
				} else {
					spikeStatus = SPIKE_SLIDE_OUT;
				}
				break;
			case SPIKE_DISABLED :
				if (dtd > 0) {
					dtd -= Time.deltaTime;
				} else {
					spikeStatus = SPIKE_SLIDE_IN;
				}
				break;
			case SPIKE_ENABLED :
				if (etd >0) {
					etd -= Time.deltaTime;
				} else {
					spikeStatus = SPIKE_SLIDE_OUT;
				}
				break;
			case SPIKE_SLIDE_OUT :
				if (transform.localScale.y > 0) {
					scaleY = transform.localScale.y - Time.deltaTime * speed;
					transform.localScale = new Vector3(transform.localScale.x, scaleY, transform.localScale.z);
				} else {
					dtd = disabledTime;
					transform.localScale = new Vector3(transform.localScale.x, 0, transform.localScale.z);
					spikeStatus = SPIKE_DISABLED;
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
					etd = enabledTime;
					transform.localScale = new Vector3(transform.localScale.x, 1, transform.localScale.z);
					spikeStatus = SPIKE_ENABLED;
				}
				break;
		}
	}

	public void setSpikeStatus (int status) {
		spikeStatus = status;
		dtd = disabledTime;
		etd = enabledTime;
		otd = offsetTime;
	}
}
