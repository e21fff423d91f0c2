/*
 * Runs one level's play cycle as a status machine, with changeStatus applying each status's side
 * effects. START resets counters, the timer, the controls and the checkpoints. RUNNING starts the
 * truck and the timer. Update adds scaled time in RUNNING and ONPOSITION and switches between the
 * two based on checkpointsActive and truck speed. uiStopEngine ends the level as WON or LOST. The
 * restart, next and skipped-level paths restart the truck and Levels and then return to START. The
 * static inactiveGameCheckpoints list is renewed in Awake and re-enabled on each START.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour {

	public enum status{START, RUNNING,ONPOSITION, WON, LOST, PAUSE}

	/// <summary>
	/// Written only at the end of changeStatus, so inside its switch getStatus still returns the
	/// previous status.
	/// </summary>
	private status _currentStatus;

	/// <summary>
	/// Static and shared. Awake replaces it with a new list each time this component wakes, and
	/// START untags and re-enables every entry.
	/// </summary>
	public static List<GameObject> inactiveGameCheckpoints = new List<GameObject>();  
	public AchievementsUnlocked achievementUnlocked;
	public Inapp skipInapp;

	public Light light;
	
	public GameObject rainParticle;
	public GameObject snowParticle;
	
	public AudioClip rain;
	public AudioClip thunder;
	
	public GameObject attachTrailer;
	public GameObject stopEngine;
	public GameObject endPanel;
	public GameObject pausePanel;
	public GameObject settingsPanel;
	public GameObject infoPanel;
	public GameObject confirmPanel;
	/// <summary>
	/// True outside active play. OnApplicationPause acts only when this is false, so pausing the
	/// app before start or on the end screen changes nothing.
	/// </summary>
	public bool engineStopped=true;
	public UITimer uiTimer;
	public GameObject[] controllersUI;
	public GameObject gearShift;
	/// <summary>
	/// Five or more, with the truck slower than 1, counts as parked on position in Update. START
	/// resets it to zero.
	/// </summary>
	public int checkpointsActive = 0;
	public bool isTruckIdle = false;
	public bool gameStarted = false;
	public Truck[] trucks;
	public GameObject truck;
	public GameObject trailer;
	/// <summary>
	/// When the engine is stopped, this is compared with Levels.getCheckpointsNumber() to choose
	/// WON or LOST. START resets it to zero.
	/// </summary>
	public int gameCheckpoints = 0;
	
	private static GameController _instance = null;
	
	public float timer = 0.0f;
	/// <summary>
	/// failPoints counts setFailTime calls and failTime sums their values. START resets both.
	/// </summary>
	public int failPoints = 0;
	public int failTime = 0;
	public bool won = false;
	public UICameraOrientation[] orientations;
	bool paused = false;

	int initTruck = 0;
	int initLevel = 0;
	public SingleLevel nextLevelObject;

	/// <summary>
	/// Enables the truck whose type matches the one chosen in ScreenController and keeps it in
	/// truck. If none matches, truck keeps its inspector value.
	/// </summary>
	void Awake(){
		foreach(Truck t in trucks){
			if(t.newTruckType == ScreenController.getInstance().currentTruck.truck){
				truck = t.gameObject;

				Debug.Log(truck);
				NGUITools.SetActive(truck.gameObject, true);
			}

		}
		SoundManager.getInstance().PlayMusic(null);
		GameController.inactiveGameCheckpoints = new List<GameObject>();
	}
	
	/// <summary>
	/// Loops until the coroutine stops, playing thunder every 20 to 40 seconds. WaitForSeconds uses
	/// scaled time, so the loop stalls while PAUSE holds timeScale at 0.
	/// </summary>
	IEnumerator PlayThunder() {
		while (true) {
				yield return new WaitForSeconds(Random.Range(20.0f, 40.0f));
				Debug.Log("Play Thunder");
                SoundManager.getInstance().PlaySound(thunder);
		}
	}

	// Use this for initialization
	void Start () {
		PaymentSystem.SetInfoPopup(infoPanel);
		// Play does not begin here. Status stays START until something calls
		// changeStatus(RUNNING), for example unpauseGame.
		changeStatus(status.START);
		
		// The weather picked in the menu: rain brings rain, its sound and thunder; snow brings snow.
		switch(Levels.getLevelType()){
		case Levels.LevelTypes.RAIN:
			NGUITools.SetActive(rainParticle, true);
			SoundManager.getInstance().PlayMusic(rain);
			StartCoroutine("PlayThunder");
			break;
		case Levels.LevelTypes.SNOW:
			NGUITools.SetActive(snowParticle, true);
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Pressing Space saves a screenshot named after the loaded scene.
		if (Input.GetKeyUp(KeyCode.Space)){
			Application.CaptureScreenshot (Application.loadedLevelName + "-4-iphone5.png");
		}
		// The timer advances only in RUNNING and ONPOSITION, so it stands still in START, PAUSE,
		// WON and LOST.
		if(_currentStatus == status.RUNNING){
			timer += Time.deltaTime;

			// Example: with five active checkpoints and a speed of 0.5, status becomes ONPOSITION
			// and the stop-engine button appears.
			if(checkpointsActive >= 5){

				if(truck.rigidbody.velocity.magnitude < 1){
					changeStatus(status.ONPOSITION);
				}else{
					if(_currentStatus == status.ONPOSITION)
						changeStatus(status.RUNNING);
				}
			}else{
				if(_currentStatus == status.ONPOSITION)
					changeStatus(status.RUNNING);
			}
		}else if(_currentStatus == status.ONPOSITION){
			timer += Time.deltaTime;
			// Losing any checkpoint or driving off while parked returns to RUNNING, which hides the
			// stop-engine button again.
			if(checkpointsActive < 5 || truck.rigidbody.velocity.magnitude >= 1){
				changeStatus(status.RUNNING);
			}

		}
	}

	/// <summary>
	/// While the engine runs, this moves to PAUSE, which sets timeScale to 0 and pauses the timer,
	/// and it shows the pause panel.
	/// </summary>
	void OnApplicationPause() {

		if(engineStopped == false){
			changeStatus(status.PAUSE);
			NGUITools.SetActive(pausePanel, true);

		}

	}

	/// <summary>
	/// Lazily finds the scene object named GameController and caches its component. It returns null
	/// while no such object exists and searches again on the next call.
	/// </summary>
	public static GameController getInstance(){
		if(_instance == null){
			if(GameObject.Find("GameController") != null)
				_instance  = GameObject.Find("GameController").GetComponent<GameController>();
		}
		return _instance;
	}

	public void ShowUnlocked(string type){
		achievementUnlocked.OpenPopup(type);
	}
	
	public void openSettings(){
		NGUITools.SetActive(settingsPanel, true);
		AppLovin.HideAd();
	}
	
	/// <summary>
	/// Only rebuilds the control UI. The settings panel itself is not hidden here.
	/// </summary>
	public  void closeSettings(){
		resetControllers();
	}
	
	public void gotoMenu(){
		Application.LoadLevel("preMenu");
		AppLovin.HideAd();
	}
	
	public void shareScore(){
		SingleLevel level = ScreenController.getInstance().currentLevel;
		if(level != null){
			FacebookManager.Publish(level.score.ToString(), level.levelNumber.ToString()); 

		}

	}
	
	public void showAd(){
		// Ads are skipped once the access key exists in PlayerPrefs. The same check guards the
		// won, lost and pause ads.
		if(!PlayerPrefs.HasKey("access"))
				MGAdsManager.getInstance().ShowAd("moregames");
		
		
	}

	public void showAchievements(){
		Social.ShowAchievementsUI();
	}
	
	public void showRate(){
		Rate.getInstance().ratePopup.Show();
	}
	
	/// <summary>
	/// Needs an exact match. Example: a level needing 3 checkpoints gives WON at 3, and LOST at 2
	/// or at 4.
	/// </summary>
	private void uiStopEngine(){
		Debug.Log("checkpoints" + Levels.getCheckpointsNumber());
		if(gameCheckpoints == Levels.getCheckpointsNumber()){

			changeStatus(status.WON);
		}else{

			changeStatus(status.LOST);
		}
	}

	private void uiAttachTrailer(){
		NGUITools.SetActive(attachTrailer, false);
		// Making the truck kinematic stops physics from moving it before the trailer is connected.
		truck.rigidbody.isKinematic = true;
		truck.GetComponent<Truck>().connectTrailer();
		
	}

	public void openRestartConfirm(){
		NGUITools.SetActive(confirmPanel, true);
	}

	public void restartGame(){
		// Status resets before the level restarts, unlike nextLevel, which restarts first. The truck
		// is made ready to drive again, as nextLevel does.
		changeStatus(status.START);
		truck.GetComponent<Truck>().restart();
		Levels.getInstance().restart();
	}

	/// <summary>
	/// NextLevel assigns the new current level before calling this. START comes last here, after
	/// both restarts.
	/// </summary>
	public void nextLevel(){

		Levels.getInstance().updateLevelPosition();
		
		truck.GetComponent<Truck>().restart();
		Levels.getInstance().restart();
				
				changeStatus(status.START);	
	}

	/// <summary>
	/// Unlocks and selects the mode's next level, then follows nextLevel's restart sequence. It
	/// does nothing when there is no next level.
	/// </summary>
	public void nextSkipedLevel(){
		
		SingleLevel level = ScreenController.getInstance().currentMode.getNextLevel();
		Debug.Log("nextLevelObject" + level);
		if(level != null){
			level.unlocked = true;
			ScreenController.getInstance().currentLevel = level;
			
			Levels.getInstance().updateLevelPosition();
			
			truck.GetComponent<Truck>().restart();
			Levels.getInstance().restart();
			
			changeStatus(status.START);	
		}
	}
	
	public void skipLevel(){
		// This GameObject is handed to the payment system. purchaseSuccessful then advances to the
		// following level.
		PaymentSystem.buyItem(skipInapp, gameObject);
	}
	
	public void purchaseSuccessful(){
		nextSkipedLevel();
	}
	
	public void restoreInapps(){
		PaymentSystem.restorePayments();
	}

	public void pauseGame(){
		changeStatus(status.PAUSE);
	}
	
	/// <summary>
	/// Rebuilds the controls, hides the restart confirmation and moves to RUNNING, which restores
	/// timeScale 0.9 and restarts the truck and the timer.
	/// </summary>
	public void unpauseGame(){
		closeSettings();
		NGUITools.SetActive(confirmPanel, false);
		changeStatus(status.RUNNING);
		
		AppLovin.HideAd();
	}
	

	/// <summary>
	/// Hides every control UI and then shows the one for the active type: index 0 LEFT, 1 RIGHT, 2
	/// WHEEL, 3 TILE. Any other type leaves all of them hidden. The gear shift is shown and reset
	/// only when it is enabled.
	/// </summary>
	private void resetControllers(){
		Controllers.controllerTypes type = Controllers.getActiveController();
		NGUITools.SetActive(gearShift, Controllers.getGearShift());
		if(Controllers.getGearShift()){
			gearShift.GetComponent<GearShift>().Reset();

		}
		
		foreach(GameObject c in controllersUI) {
			NGUITools.SetActive(c,false);
		}
		
		switch(type){
		case Controllers.controllerTypes.LEFT:
			NGUITools.SetActive(controllersUI[0],true);
			break;
		case Controllers.controllerTypes.RIGHT:
			NGUITools.SetActive(controllersUI[1],true);
			break;
		case Controllers.controllerTypes.WHEEL:
			NGUITools.SetActive(controllersUI[2],true);
			break;
		case Controllers.controllerTypes.TILE:
			NGUITools.SetActive(controllersUI[3],true);
			break;
		}
	}

	public status getStatus(){
		return _currentStatus;
	}

	/// <summary>
	/// Example: two calls with t = 5 give failPoints 2 and failTime 10, and add 5 twice to the UI
	/// timer.
	/// </summary>
	public void setFailTime(int t){
		failPoints ++;
		failTime += t; 
		uiTimer.addTime(t);
		
	}
	
	/// <summary>
	/// Side effects run before the status is recorded. Calling this with the current status repeats
	/// them.
	/// </summary>
	public void changeStatus(status st){
		switch(st){
		case status.START:
			// Reset game checkpoints
			gameCheckpoints = 0;
			// Each checkpoint hidden during play is shown again with its tag cleared.
			if(inactiveGameCheckpoints != null){
				foreach(GameObject gChild in inactiveGameCheckpoints){
					gChild.tag = "Untagged";
					NGUITools.SetActive(gChild, true);
				}
			}

			// The camera goes back to the orientation named Bottom.
			foreach(UICameraOrientation t in orientations){
				if(t.name == "Bottom")
					t.setActive();
			}

			UIObstacle.getInstance().hideUI();

			// Play runs at 0.9 speed. PAUSE sets 0, so RUNNING must restore 0.9.
			Time.timeScale = 0.9f; 
			timer = 0.0f;
			failTime = 0;
			gameStarted = false;
			engineStopped = true;
			NGUITools.SetActive(attachTrailer, false);
			NGUITools.SetActive(stopEngine, false);
			NGUITools.SetActive(endPanel, false);
			// The timer is shown and initialised unless the mode is EXPERT. A null mode counts as
			// non-expert.
			if(ScreenController.getInstance().currentMode == null || ScreenController.getInstance().currentMode.difficulty != Modes.ModeTypes.EXPERT){
				
				NGUITools.SetActive(uiTimer.gameObject, true);
				uiTimer.initTimer();
			}else{
				uiTimer.hideBadge();

				NGUITools.SetActive(uiTimer.gameObject, false);
			}
			checkpointsActive = 0;
			won = false;
			failPoints = 0;
			
			resetControllers();

			break;

		case status.RUNNING:
			Debug.Log("Running");
			gameStarted = true;
			engineStopped = false;
			Time.timeScale = 0.9f; 
			if(stopEngine != null){

				NGUITools.SetActive(stopEngine, false);
				NGUITools.SetActive(endPanel, false);
			}
			// The truck is activated and the timer started each time RUNNING is entered, including
			// on resume from PAUSE.
			truck.GetComponent<Truck>().activate();
			uiTimer.startTimer();
			break;
			
		case status.ONPOSITION:
			Debug.Log("onposition");
			
			
			NGUITools.SetActive(stopEngine, true);
			break;
			
		case status.PAUSE:
			
			Time.timeScale = 0;
			uiTimer.pauseTimer();
			break;

		case status.WON:
			Debug.Log("Won");
			if(!PlayerPrefs.HasKey("access"))
				MGAdsManager.getInstance().ShowAd("gamewon");
			won = true;
			// NextLevel plays the level that follows this one.
			foreach(SingleLevel l in Levels.getAllLevels()){
				// Example: with Levels.currentLevel at 4, the level numbered 5 becomes
				// nextLevelObject. If no level matches, the earlier value stays.
				if(l.number == Levels.currentLevel + 1)
					nextLevelObject = l;
			}
			NGUITools.SetActive(stopEngine, false);
			NGUITools.SetActive(endPanel, true);
			uiTimer.pauseTimer();
			engineStopped = true;
			truck.GetComponent<Truck>().disable();

			break;

		// Ends the level like WON, but with won false and nextLevelObject left unchanged.
		case status.LOST:
			if(!PlayerPrefs.HasKey("access"))
				MGAdsManager.getInstance().ShowAd("gamelost");

			won = false;
			NGUITools.SetActive(stopEngine, false);
			NGUITools.SetActive(endPanel, true);
			uiTimer.pauseTimer();
			engineStopped = true;
			truck.GetComponent<Truck>().disable();


			break;
		}
		_currentStatus = st;
	}

	/// <summary>
	/// Only writes a log line.
	/// </summary>
	public void showScore(){
		Debug.Log("showScore");
	}
}
