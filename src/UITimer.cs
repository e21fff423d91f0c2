using UnityEngine;
using System.Collections;

/// <summary>
/// The in-game clock: counts the run's time, adds penalty seconds, and hides the speed badge once the
/// level's target time has passed.
/// </summary>
public class UITimer : MonoBehaviour
{
	public UILabel label;
	public GameObject badge;
	
	private float time = 0.0f;
	private bool running = false;
	
	void Update()
	{
		if (running)
		{
			time += Time.deltaTime;
			show();
		}
	}
	
	public void initTimer()
	{
		time = 0.0f;
		running = false;
		NGUITools.SetActive(badge, true);
		show();
	}
	
	public void startTimer()
	{
		running = true;
	}
	
	public void pauseTimer()
	{
		running = false;
	}
	
	public void addTime(int seconds)
	{
		time += seconds;
		show();
	}
	
	public void hideBadge()
	{
		NGUITools.SetActive(badge, false);
	}
	
	/// <summary>
	/// Whole seconds rounded up, as the end panel counts them: 125.2 shows 02:06.
	/// </summary>
	private void show()
	{
		int seconds = (int)Mathf.Ceil(time);
		label.text = (seconds / 60).ToString().PadLeft(2, '0') + ":" + (seconds % 60).ToString().PadLeft(2, '0');
		if (seconds > Levels.getLevel().TimeNeed)
		{
			hideBadge();
		}
	}
}
