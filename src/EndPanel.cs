/*
 * On every enable, scores the finished level from the GameController singleton's timer, fail
 * counts and how straight the truck stands against its trailer or the "Objective" object. It
 * writes the results to the NGUI labels and slider bars and sets badges, storing badge flags on
 * Levels.getLevel(). A won level with at least one badge records the score, saves, may unlock the
 * next level and shows the win panel. Otherwise every score label reads 0 and the lost panel is
 * shown. The panel's tween then replays.
 */
using UnityEngine;

public class EndPanel : MonoBehaviour {
	public GameObject gameWinPanel;
	public GameObject gameLostPanel;
	/// <summary>
	/// Each of these label fields is an array, and every label in an array receives the same text.
	/// </summary>
	public UILabel[] targetTimeLabel;
	public UILabel[] timerLabel;
	public UILabel[] timescoreLabel;
	public UILabel[] cleanLabel;
	public UILabel[] precisionLabel;
	public UILabel[] sumLabel;
	
	public GameObject[] cleanBadge;
	public GameObject[] speedBadge;
	public GameObject[] parkingBadge;
	
	public GameObject[] cleanSlider;
	public GameObject[] speedSlider;
	public GameObject[] parkingSlider;
	
	public GameObject highscore;
	
	public GameObject nextLevel;
	
	private UIPlayTween play;
	
	public float maxTime = 30.0f;
	
	void Awake()
	{
	}

	void OnEnable()
	{
		
		// Play time plus failTime is rounded up to whole seconds, so 124.2 becomes 125 and is
		// shown as 02:05.
		int intTimer = (int)Mathf.Ceil (GameController.getInstance().timer+GameController.getInstance().failTime);
		int seconds = intTimer%60;
		int minutes = (intTimer-seconds)/60;

		foreach(UILabel lb in timerLabel)
			lb.text = minutes.ToString().PadLeft(2,'0')+":"+seconds.ToString().PadLeft(2,'0');
		
		// TimeNeed is treated as whole seconds and formatted the same way as the timer.
		int targetTime = Levels.getLevel().TimeNeed;
		int targetSeconds = targetTime%60;
		int targetMinutes = (targetTime-targetSeconds)/60;
		foreach(UILabel lb in targetTimeLabel)
			lb.text = targetMinutes.ToString().PadLeft(2,'0')+":"+targetSeconds.ToString().PadLeft(2,'0');
		
		int sum = 0;
		GameObject truck = GameController.getInstance().truck;
		
		//Find out how slanted the truck and trailer are
		Vector3 orgTruckRot = truck.transform.rotation.eulerAngles;
		float deltaAngleTruck = 0f;
		
		if(truck.GetComponent<Truck>().trailer != null)
		{
			Vector3 orgTrailerRot = truck.GetComponent<Truck>().trailer.transform.localRotation.eulerAngles;
			// With a trailer, slant is the summed x and y angle gap between the truck's world
			// rotation and the trailer's local rotation.
			deltaAngleTruck = Mathf.DeltaAngle(orgTruckRot.x, orgTrailerRot.x) + Mathf.DeltaAngle(orgTruckRot.y, orgTrailerRot.y); 
		}
		else
		{
			// Without a trailer, the objective is looked up by name, and if none exists
			// deltaAngleTruck stays 0.
			GameObject objective =  GameObject.Find("Objective");
		
			//Find out how slanted the truck and torus are
			if(objective != null)
			{
				int pointsRounded_x = (int)Mathf.Round(objective.transform.rotation.eulerAngles.x);
				int pointsRounded_y = (int)Mathf.Round(objective.transform.rotation.eulerAngles.y);
				// An axis that rounds to 180 counts as 0, so a flipped objective compares like an
				// upright one.
				if(pointsRounded_x == 180)
					pointsRounded_x = 0;
				if(pointsRounded_y == 180)
					pointsRounded_y = 0;
		
				Debug.Log(orgTruckRot.x+" "+orgTruckRot.y);
				Debug.Log(pointsRounded_y);
				Debug.Log(pointsRounded_x+" "+pointsRounded_y);
				deltaAngleTruck = Mathf.DeltaAngle(orgTruckRot.x, pointsRounded_x) + Mathf.DeltaAngle(orgTruckRot.y, pointsRounded_y);
				// Folding by 180 lets either heading along the objective score alike; for example,
				// 170 becomes -10.
				if(deltaAngleTruck > 90f)
				{
					deltaAngleTruck -= 180f;
		
				}
				if(deltaAngleTruck < -90f)
				{
					deltaAngleTruck += 180f;
				}
				Debug.Log(deltaAngleTruck);
			}
		}
		float shift = 0f;
		// For example, six active checkpoints give shift 1, which adds nothing to the precision t
		// below, while three give shift 2, which pushes t to 1 or more.
		shift =  6f/GameController.getInstance().checkpointsActive;
	
		if(deltaAngleTruck < 0)
			deltaAngleTruck *=-1;
		if(deltaAngleTruck > 360)
			deltaAngleTruck /=360;
		
		// The first 1.4 degrees of slant are free: up to that much gives 0.0001. The result is
		// capped at 90.
		deltaAngleTruck = Mathf.Clamp(deltaAngleTruck-1.4f,0.0001f,90f);
		
		Debug.Log (deltaAngleTruck);
		Debug.Log(shift);
		Debug.Log(deltaAngleTruck / 14f + (shift-1));
		

		// Each fail point costs 300, so 2 give 1400 and 7 or more give 0.
		int cleanPoints= Mathf.Clamp(2000-(GameController.getInstance().failPoints*300),0,2000);
		// Mathf.Lerp clamps t to 0..1. With shift 1, a slant of 7 degrees gives t 0.5 and 1000
		// points.
		int precisionPoints = (int)Mathf.Lerp(2000f, 0f,deltaAngleTruck/14f + (shift-1));
		// Uses the unrounded time. Taking exactly TimeNeed gives t 0.5 and 2500 points, and twice
		// TimeNeed or more gives 0.
		int timerPoints = (int)Mathf.Lerp(5000f, 0f,(GameController.getInstance().timer+GameController.getInstance().failTime) / (Levels.getLevel().TimeNeed*2));
		// The sum is built before the loss check below, but a lost level shows 0 in every label in
		// the final else branch.
		sum+=cleanPoints;
		sum+=precisionPoints;
		sum+=timerPoints;

		
		if(!GameController.getInstance().won)
		{
			cleanPoints=0;
			precisionPoints=0;
		}
			
		foreach(UILabel lb in timescoreLabel)
			lb.text = timerPoints.ToString();
		
		
		foreach(UILabel lb in cleanLabel)
			lb.text = cleanPoints.ToString();
		
		foreach(UILabel lb in precisionLabel)
			lb.text = precisionPoints.ToString();
		
		foreach(UILabel lb in sumLabel)
			lb.text = sum.ToString();

		
		foreach(GameObject go in cleanSlider)
		{
			// Each bar's x scale is its share of the maximum, so 1400 clean points give 0.7, and
			// anything under 0.005 snaps to 0.
			go.transform.localScale= new Vector3(cleanPoints/2000f,1f,1f);
			if(go.transform.localScale.x<0.005)
				go.transform.localScale = new Vector3(0f,1f,1f);
		}
		foreach(GameObject go in speedSlider)
		{
			go.transform.localScale = new Vector3(timerPoints/5000f,1f,1f);
			if(go.transform.localScale.x<0.005)
				go.transform.localScale = new Vector3(0f,1f,1f);
		}
		foreach(GameObject go in parkingSlider)
		{
			go.transform.localScale = new Vector3(precisionPoints/2000f,1f,1f);
			if(go.transform.localScale.x<0.005)
				go.transform.localScale = new Vector3(0f,1f,1f);
		}
		
		int count =0;
		
		// The clean badge needs the full 2000 points, that is, failPoints of 0 or less.
		if (cleanPoints==2000)
		{
			foreach(GameObject go in cleanBadge)
				NGUITools.SetActive(go, true);
			Levels.getLevel().CleanBadge = true;
			count++;
		}
		else
		{
			foreach(GameObject go in cleanBadge)
				NGUITools.SetActive(go, false);
		}
		// With shift 1, more than 1600 points means a measured slant of under about 4.2 degrees.
		if (precisionPoints>1600)
		{
			foreach(GameObject go in parkingBadge)
				NGUITools.SetActive(go, true);
			Levels.getLevel().ParkingBadge = true;
			count++;
		}
		else
		{
			foreach(GameObject go in parkingBadge)
				NGUITools.SetActive(go, false);
		}
		
		// Compares the rounded-up time, so finishing 0.1 s over the target whole second loses the
		// badge; a lost level earns none, as its clean and precision points are zeroed above.
		if (intTimer <= targetTime && GameController.getInstance().won)
		{
			foreach(GameObject go in speedBadge)
				NGUITools.SetActive(go, true);
			Levels.getLevel().SpeedBadge = true;
			count++;
		}
		else
		{
			foreach(GameObject go in speedBadge)
				NGUITools.SetActive(go, false);
		}
		// A won level that earned no badge also takes the else branch and shows the lost panel.
		if (GameController.getInstance().won && count>0)//LEVELCOMPLETE EVENT
		{
			Rate.getInstance().checkRate();
			if(!PlayerPrefs.HasKey("access"))
				Debug.Log("game_win adwert");
			
			
			// The new score is stored before the comparison, so the highscore marker shows only
			// when it beats HighScore.
			Levels.getLevel().Score = sum;
			if(Levels.getLevel().Score > Levels.getLevel().HighScore)
				NGUITools.SetActive(highscore,true);	
			else
				NGUITools.SetActive(highscore,false);
			
			
			// Levels 8, 16 and so on up to 72 hide the next-level button.
			if(Levels.getLevel().Number==8 || Levels.getLevel().Number==16 || Levels.getLevel().Number==24 || Levels.getLevel().Number==32 || Levels.getLevel().Number==40 || Levels.getLevel().Number==48 || Levels.getLevel().Number==56 || Levels.getLevel().Number==64 || Levels.getLevel().Number==72)
				NGUITools.SetActive(nextLevel,false);
			
			// Unlocking happens only when save() returns true and the level number is below 73.
			if(Levels.getLevel().save())
			{
				Debug.Log("LevelNumber"+Levels.getLevel().Number);
				if(Levels.getLevel().Number<73)
				{
					Levels.getInstance().unlockLevel();
				}
			}
			
			NGUITools.SetActive(gameWinPanel, true);
			NGUITools.SetActive(gameLostPanel, false);
		}
		else
		{
			NGUITools.SetActive(highscore,false);
			foreach(UILabel lb in timescoreLabel)
				lb.text = "0";
			
			
			foreach(UILabel lb in cleanLabel)
				lb.text = "0";
			
			foreach(UILabel lb in precisionLabel)
				lb.text = "0";
			
			foreach(UILabel lb in sumLabel)
				lb.text = "0";
			//LEVELLOST
			NGUITools.SetActive(gameLostPanel, true);
			NGUITools.SetActive(gameWinPanel, false);
			
			
		}
		// Replays tween group 1 on this panel and its children from the start on every enable.
		play = new UIPlayTween();
		play.tweenTarget = gameObject;
		play.tweenGroup = 1;
		play.includeChildren = true;		
		play.resetOnPlay = true;
		play.Play(true);
		
	}
	
	void Update () 
	{
	
	
	
	}
}
