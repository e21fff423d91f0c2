/*
 * Drives the main menu. Awake sets up the level, purchase, achievement and screen systems, Start
 * shows an ad and starts the music, and the other methods are handlers that open popups and slide
 * screens. Panel navigation moves all panels together by one slideStep using tweens, and
 * tweenIsActive blocks input until onShowFinish runs. The help and truck carousels each keep a
 * 1-based screen index that selects a stored x offset for SpringPanel and decides which arrows are
 * shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuController : MonoBehaviour {
	
	public Store store;
	public GameObject[] panels;
	public GameObject helpLeftArrow;
	public GameObject helpRightArrow;
	
	public GameObject buyPanel;

	public GameObject paymentInfoPanel;
	
	public GameObject infoPopup;
	public GameObject helpPopup;
	public GameObject optionsPopup;
	public GameObject levelsWrapper;
	
	GameObject levelTemplate;
	
	public GameObject currentPanel;
	public GameObject prevPanel;
	
	public GameObject helpPanel;
	
	public GameObject truck1Normal;
	public GameObject truck1Kids;
	public GameObject truck2Normal;
	public GameObject truck2Kids;
	
	public AudioClip music;
	
	public bool enablePushWoosh = true;
	bool tweenIsActive = false;
	
	static bool sAutoAuthenticate = true;
	static bool isFirstEnter = true;

	private static MenuController _instance;

	/// <summary>
	/// Cached on the first call by finding the scene object named MenuController.
	/// </summary>
	public static MenuController getInstance(){
		if(_instance == null){
			_instance = GameObject.Find("MenuController").GetComponent<MenuController>();	
		}
		return _instance;
	}
		
	// Use this for initialization
	void Awake () {
		
		// The level, purchase and achievement systems are set up in Awake, before any Start runs.
		Levels.init();
		
		Inapp.init();
		
		ScreenController.getInstance().menuCurrentSceneView = "start";
		
		TruckerAchievements.init();
		
		PaymentSystem.SetInfoPopup(paymentInfoPanel);
		
		Time.timeScale = 1;
	
		// Help screens sit 900 units apart, and screen n (1-based) uses helpPositions[n-1]; for
		// example, screen 3 springs to -1800.
		helpPositions[0] = 0;
		helpPositions[1] = -900;
		helpPositions[2] = -1800;
		helpPositions[3] = -2700;
		helpPositions[4] = -3600;
	
		// Truck screens use the same 900-unit spacing across three screens.
		truckPositions[0] = 0;
		truckPositions[1] = -900;
		truckPositions[2] = -1800;
		
		if(menuOverlay != null)
			NGUITools.SetActive(menuOverlay, false);
	}
	
	// Use this for initialization
	void Start () {

		// The menu ad is skipped once an access key exists, and Facebook is only set up when the
		// network is reachable.
		if(!PlayerPrefs.HasKey("access"))
			MGAdsManager.getInstance().ShowAd("menu");
		
		if (Application.internetReachability != NetworkReachability.NotReachable )
			FacebookManager.Init();
		
		SoundManager.getInstance().PlayMusic(music);
		
		
	}
	
	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// Converts a percentage of screen width or height to pixels; for example, 25 with a width of
	/// 1280 gives 320. Any type other than width uses the height.
	/// </summary>
	public float getScreenPosition(float percent, string type){
		float val = 0;
		if(type == "width"){
			val = Screen.width;	
		}else{
			val = Screen.height;	
		}
		
		float s = val * (percent/100);
		return s;
		
	}

	/// <summary>
	/// Slides every panel right by one step, the reverse of Show, and picks the parent panel by the
	/// current panel's name; like Show, ignored while a previous slide is still running.
	/// </summary>
	public void goBack(){
		if(tweenIsActive){
			Debug.Log("is locked");
			return;
		}
		
		tweenIsActive = true;
		string panelName = string.Empty;
		// Only these two names have a parent. From any other panel, panelName stays empty and
		// currentPanel is kept, although the panels still slide.
		switch (currentPanel.name) 
		{
		case "DifficultyPanel":
			panelName = "TruckPanel";
			break;
		case "LevelsPanel":
			panelName = "DifficultyPanel";
			break;
		}

		if (currentPanel != null) 
			prevPanel = currentPanel;

		// Each panel is activated and gets its own tween, and every one of those tweens calls
		// onShowFinish when it ends.
		foreach(GameObject el in panels){
			NGUITools.SetActive(el, true);
			TweenPosition t = TweenPosition.Begin(el, 0.3f,new Vector3(el.transform.localPosition.x + slideStep,0,0));
			
			List<EventDelegate> ed = new List<EventDelegate>();
			EventDelegate.Add(ed, onShowFinish);
			t.onFinished = ed;
			if(el.name == panelName){
				currentPanel = el;
			}
		}
	}

	/// <summary>
	/// The distance between neighbouring panels, read once from DifficultyPanel's local x on the
	/// first Show. For example, an x of 1024 shifts every panel 1024 left on each Show and 1024
	/// right on each goBack. It stays 0 until that first Show.
	/// </summary>
	float slideStep;
	/// <summary>
	/// Ignored while a slide is running; otherwise it slides every panel one step left and makes
	/// the panel named panelName current.
	/// </summary>
	public void Show(string panelName){
		if(tweenIsActive){
			Debug.Log("is locked");
			return;
		}
		
		tweenIsActive = true;
		
		if(currentPanel != null)
			prevPanel = currentPanel;
	

		if (slideStep == 0) 
		{
			foreach(GameObject el in panels){
				if(el.name == "DifficultyPanel"){
					slideStep = el.transform.localPosition.x;
				}
			}
		}

		foreach(GameObject el in panels){
			TweenPosition t = TweenPosition.Begin(el, 0.3f,new Vector3(el.transform.localPosition.x - slideStep,0,0));
			
			List<EventDelegate> ed = new List<EventDelegate>();
			EventDelegate.Add(ed, onShowFinish);
			t.onFinished = ed;
			if(el.name == panelName){
				currentPanel = el;
			}
			
			
			
			// LevelsPanel's wrapper is activated before the panel slides in, and onShowFinish
			// deactivates it after the menu leaves that panel.
			switch(panelName){
			case "LevelsPanel":
				NGUITools.SetActive(levelsWrapper, true);
				break;
			
			case "DifficultyPanel":
				break;
			}
				
		}
	}
	/// <summary>
	/// Runs once per panel tween, so it fires several times per slide. Each call clears the lock
	/// and hides the level wrapper when prevPanel is LevelsPanel.
	/// </summary>
	public void onShowFinish(){
		tweenIsActive = false;
		
		if(prevPanel != null && prevPanel.name == "LevelsPanel"){
			NGUITools.SetActive(levelsWrapper, false);
		}	
	
	}
	
	public void showAchievements(){
		Social.ShowAchievementsUI();
	}
	public void showScore(){
		Social.ShowLeaderboardUI();
	}
	public void showRate(){
		Rate.getInstance().ratePopup.Show();
	}
	

	
	public void restoreInapps(){
		PaymentSystem.restorePayments(Menu.getInstance().gameObject);
	}
	
	/// <summary>
	/// The arrows follow the stored screen: no left arrow on screen 1 and no right arrow on screen
	/// 5.
	/// </summary>
	public void showHelp(){
		NGUITools.SetActive(helpPopup, true);
		NGUITools.SetActive(helpLeftArrow, true);
		NGUITools.SetActive(helpRightArrow, true);
		if(currentHelpScreen == 1)
			NGUITools.SetActive(helpLeftArrow, false);
		if(currentHelpScreen == 5)
			NGUITools.SetActive(helpRightArrow, false);
	}
	
	public void closeHelp(){
		NGUITools.SetActive(helpPopup, false);
	}
	
	public void openInfo(){
		NGUITools.SetActive(infoPopup, true);
	}
	public void closeInfo(){
		NGUITools.SetActive(infoPopup, false);
	}
	public void openOptions(){
		NGUITools.SetActive(optionsPopup, true);
	}
	public void closeOptions(){
		NGUITools.SetActive(optionsPopup, false);
	}
	
	// help screen
	int helpCounter = 0;
	
	/// <summary>
	/// The one-based index of the visible help screen, kept in step with the arrows by the button
	/// handlers and by onFinish.
	/// </summary>
	float[] helpPositions = new float[5];
	int currentHelpScreen = 1;
	/// <summary>
	/// Moves forward up to the fifth screen. For example, going from 4 to 5 hides the right arrow
	/// and springs helpPanel to -3600 with strength 6.
	/// </summary>
	public void nextHelp(){
		if(currentHelpScreen < helpPositions.Length){
			currentHelpScreen++;
			
			if(currentHelpScreen == 5)
				NGUITools.SetActive(helpRightArrow, false);
			else
				NGUITools.SetActive(helpRightArrow, true);
			
			NGUITools.SetActive(helpLeftArrow, true);

			helpCounter++;
			SpringPanel.Begin(helpPanel, new Vector3(helpPositions[currentHelpScreen-1], helpPanel.transform.localPosition.y,0), 6f);
		}
	}
	/// <summary>
	/// Steps back one screen and springs to that screen's stored offset, hiding the left arrow on
	/// screen 1.
	/// </summary>
	public void prevHelp(){
		
		if(currentHelpScreen-1 >= 0){
			currentHelpScreen--;

			if(currentHelpScreen == 1)
				NGUITools.SetActive(helpLeftArrow, false);
			else
				NGUITools.SetActive(helpLeftArrow, true);
			
			NGUITools.SetActive(helpRightArrow, true);
			
			SpringPanel.Begin(helpPanel, new Vector3(helpPositions[currentHelpScreen-1], helpPanel.transform.localPosition.y,0), 6f);
		}
	}
	
	
	/* 
	 * TRUCKS SCREEN CONTROL
	*/
	
	float[] truckPositions = new float[3];
	int currentTruckScreen = 1;
	public GameObject trucksPanel;
	public GameObject truckLeftArrow;
	public GameObject truckRightArrow;
	
	/// <summary>
	/// Follows the same scheme as nextHelp over three truck screens: reaching screen 3 springs to
	/// -1800 and hides the right arrow.
	/// </summary>
	public void nextTruck(){
		if(currentTruckScreen < truckPositions.Length){
			currentTruckScreen++;
			
			if(currentTruckScreen == 3)
				NGUITools.SetActive(truckRightArrow, false);
			else
				NGUITools.SetActive(truckRightArrow, true);

			NGUITools.SetActive(truckLeftArrow, true);
			helpCounter++;
			SpringPanel.Begin(trucksPanel, new Vector3(truckPositions[currentTruckScreen-1], trucksPanel.transform.localPosition.y,0), 6f);
		}
	}
	public void prevTruck(){
		if(currentTruckScreen-1 >= 0){
			currentTruckScreen--;
			
			if(currentTruckScreen == 1)
				NGUITools.SetActive(truckLeftArrow, false);
			else
				NGUITools.SetActive(truckLeftArrow, true);
			
			NGUITools.SetActive(truckRightArrow, true);
			SpringPanel.Begin(trucksPanel, new Vector3(truckPositions[currentTruckScreen-1], trucksPanel.transform.localPosition.y,0), 6f);
		}
	}
	
	

	
	public UICenterOnChild centerComp;
	/// <summary>
	/// Called when the help carousel settles. It reads the centered child's name to reset
	/// currentHelpScreen and the arrows, so swiping and the arrow buttons stay in step. Any other
	/// name just shows both arrows.
	/// </summary>
	public void onFinish(){
		NGUITools.SetActive(helpLeftArrow, true);
		NGUITools.SetActive(helpRightArrow, true);
		
		switch(centerComp.centeredObject.name){
		case "Screen_1":
			NGUITools.SetActive(helpLeftArrow, false);
			currentHelpScreen = 1;
			break;
		case "Screen_2":
			currentHelpScreen = 2;
			break;
		case "Screen_3":
			currentHelpScreen = 3;
			break;
		case "Screen_4":
			currentHelpScreen = 4;
			break;
		case "Screen_5":
			currentHelpScreen = 5;
			NGUITools.SetActive(helpRightArrow, false);
			break;
		}
	}
	
	
	public void hideBuyPopup(){
		NGUITools.SetActive(buyPanel, false);
	}
	
	public GameObject menuOverlay;
	/// <summary>
	/// The overlay is optional, so each toggle checks it for null.
	/// </summary>
	public void showMenuOverlay(){
		if(menuOverlay != null)
			NGUITools.SetActive(menuOverlay, true);
	}
	
	public void hideMenuOverlay(){
		if(menuOverlay != null)
			NGUITools.SetActive(menuOverlay, false);
	}
}
