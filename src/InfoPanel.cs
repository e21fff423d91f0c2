/*
 * Animates four stat bars and their number labels over about one second once isAnimating is set
 * true. The setPower-style methods store each bar's target x-scale. The setPowerValue-style
 * methods move the current number into its old slot before storing the new one, so labels count up
 * from the previous value while bars always grow from zero.
 */
using UnityEngine;

public class InfoPanel : MonoBehaviour
{
    public GameObject power;
    public GameObject speed;
    public GameObject weight;
    public GameObject handling;

    public UILabel powerLabel;
    public UILabel speedLabel;
    public UILabel weightLabel;
    public UILabel handlingLabel;

    private float powerValue;
    private float speedValue;
    private float weightValue;
    private float handlingValue;

    private float powerValueOld;
    private float speedValueOld;
    private float weightValueOld;
    private float handlingValueOld;

	public bool isAnimating;

	private float powFloat;
	private float speedFloat;
	private float weightFloat;
	private float handlingFloat;

	private float animationTime;

	void Start()
	{
	}
	void Update()
	{
		if (isAnimating) {						


			// animationTime climbs by frame time and Lerp clamps t to 1, so the frame that crosses
			// 1 already shows the final values; at 60 fps that is about 60 frames.
			if (animationTime < 1) {

				animationTime += Time.deltaTime;

				power.transform.localScale = new Vector3(Mathf.Lerp(0, powFloat, animationTime), 1, 1);
				speed.transform.localScale = new Vector3(Mathf.Lerp(0, speedFloat, animationTime), 1, 1);
				weight.transform.localScale = new Vector3(Mathf.Lerp(0, weightFloat, animationTime), 1, 1);
				handling.transform.localScale = new Vector3(Mathf.Lerp(0, handlingFloat, animationTime), 1, 1);

				powerLabel.text = Mathf.Round(Mathf.Lerp(powerValueOld, powerValue, animationTime)).ToString();
				speedLabel.text = Mathf.Round(Mathf.Lerp(speedValueOld, speedValue, animationTime)).ToString();
				weightLabel.text = Mathf.Round(Mathf.Lerp(weightValueOld, weightValue, animationTime)).ToString();
				handlingLabel.text = Mathf.Round(Mathf.Lerp(handlingValueOld, handlingValue, animationTime)).ToString();

			} else {
				// Resetting the timer here lets the next isAnimating = true replay from zero,
				// while setting it during a run continues the current timer instead.
				isAnimating = false;
				animationTime = 0;
			}
		}
	}
	
    public void setPower(float val)
    {	
		powFloat = val;
    }

    public void setSpeed(float val)
    {
		speedFloat = val;
    }

    public void setWeight(float val)
    {   
		weightFloat = val;
    }

    public void setHandling(float val)
    {
		handlingFloat = val;
    }

    public void setPowerValue(float val)
    {
        powerValueOld = powerValue;
        powerValue = val;
    }

    public void setSpeedValue(float val)
    {
        speedValueOld = speedValue;
        speedValue = val;
    }

    public void setWeightValue(float val)
    {
        weightValueOld = weightValue;
        weightValue = val;
    }

    public void setHandlingValue(float val)
    {
        handlingValueOld = handlingValue;
        handlingValue = val;
    }
}
