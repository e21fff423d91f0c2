/*
 * Keeps the level state: the chosen difficulty, mode, truck and weather type as static fields, and
 * a list of Level records built from SingleLevel assets. Each Level loads its badges, unlock flag
 * and best score from PlayerPrefs under keys made of difficulty, weather type, truck and 1-based
 * level number, and save() writes results back and triggers unlock popups. The scene component
 * shows the level object matching ScreenController's current level, sizes its goal area to the
 * current truck and places the truck and trailer. The list must be filled by init(type, truck,
 * diff), or by getLevel()'s fallback, before setLevel or the numbered getters are used.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Modes;
using Trucks;

public class Levels : MonoBehaviour
{
	public enum Difficulty
	{
		NORMAL,
		KIDS,
		EXTREME,
		CRASH_SAFE,
		RACING,
		FREERIDE,
	}
	
	public enum LevelTypes
	{
		NORMAL,
		RAIN,
		SNOW
	}
	
	public enum Mods
	{
		CAREER,
		FREERIDE
	}
	
	public enum TruckTypes
	{
		TRUCK_1,
		TRUCK_2,
		TRUCK_3,
	}
	
	/// <summary>
	/// One level's saved progress for one difficulty, weather type and truck. For level 3 on
	/// NORMAL, RAIN, TRUCK_2 the keys are NORMAL_RAIN_TRUCK_2_3 for badges,
	/// NORMAL_RAIN_TRUCK_2_Unlock_3 for the flag and NORMAL_RAIN_TRUCK_2_Score_3 for the best
	/// score.
	/// </summary>
	public class Level
	{
		private bool unlocked;
		
		private bool speedBadge;
		
		private bool parkingBadge;
		
		private bool cleanBadge;
		
		/// <summary>
		/// Base time limit; TimeNeed doubles it for KIDS, so the default 120 reads as 240 there.
		/// </summary>
		private int timeNeed = 120;
		
		private int highscore;
		
		private int score;
		
		private int number;
		
		public LevelTypes type;
		
		public TruckTypes truckType;
		
		private Difficulty difficulty;
		
		public int TimeNeed {
			get {
				if (difficulty != Difficulty.KIDS)
				{
					return timeNeed;
				}
				else
				{
					return timeNeed*2;
				}
			}
			set {
				this.timeNeed = value;
			}
		}
		
		public bool CleanBadge {
			get {
				return this.cleanBadge;
			}
			set {
				cleanBadge = value;
			}
		}
		
		public int Number {
			get {
				return this.number;
			}
			set {
				number = value;
			}
		}
		
		public bool ParkingBadge {
			get {
				return this.parkingBadge;
			}
			set {
				parkingBadge = value;
			}
		}
		
		public int Score {
			get {
				return this.score;
			}
			set {
				score = value;
			}
		}
		
		public int HighScore {
			get {
				return this.highscore;
			}
			set {
				highscore = value;
			}
		}
		
		public bool SpeedBadge {
			get {
				return this.speedBadge;
			}
			set {
				speedBadge = value;
			}
		}
		
		public LevelTypes Type {
			get {
				return this.type;
			}
			set {
				type = value;
			}
		}
		
		/// <summary>
		/// The getter reads PlayerPrefs each time rather than the unlocked field, so a missing key
		/// or any value other than 1 reads as locked; the setter writes both the field and the key.
		/// </summary>
		public bool Unlocked {
			get {
				if (PlayerPrefs.HasKey(difficulty.ToString()+"_"+type.ToString()+"_"+truckType.ToString()+"_Unlock_"+number))
				{
					if (PlayerPrefs.GetInt(difficulty.ToString()+"_"+type.ToString()+"_"+truckType.ToString()+"_Unlock_"+number) == 1)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;	
				}
			}
			set {
				unlocked = value;
				if (value)
				{
					PlayerPrefs.SetInt(difficulty.ToString()+"_"+type.ToString()+"_"+truckType.ToString()+"_Unlock_"+number, 1);
				}
				else
				{
					PlayerPrefs.SetInt(difficulty.ToString()+"_"+type.ToString()+"_"+truckType.ToString()+"_Unlock_"+number, 0);
				}
			}
		}
		
		/// <summary>
		/// Loads existing progress and seeds every missing key, so later reads and save() find
		/// them: badges default to "000", the unlock flag to 1 for level 1 and 0 for all others,
		/// and the score to 0.
		/// </summary>
		public Level(int levelNum, LevelTypes leveltype, TruckTypes trucktype, Difficulty diff)
		{
			number = levelNum;
			type = leveltype;
			
			truckType = trucktype;
			difficulty = diff;
			
			// Recupero stelline
			if (PlayerPrefs.HasKey(difficulty.ToString()+"_"+type.ToString()+"_"+truckType.ToString()+"_"+levelNum))
			{
				string stars = PlayerPrefs.GetString(difficulty.ToString()+"_"+type.ToString()+"_"+truckType.ToString()+"_"+levelNum);
					
				// The badge string holds one '1' or '0' per badge in the order speed, parking,
				// clean; "101" sets speed and clean only.
				if (stars[0] == '1')
				{
					speedBadge = true;
				}
				
				if (stars[1] == '1')
				{
					parkingBadge = true;
				}
				
				if (stars[2] == '1')
				{
					cleanBadge = true;
				}
			}
			else
			{
				PlayerPrefs.SetString(difficulty.ToString()+"_"+type.ToString()+"_"+truckType.ToString()+"_"+levelNum, "000");
			}
				
			// Recupero livelli sbloccati
			if (PlayerPrefs.HasKey(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() + "_Unlock_" + number))
			{
				int tmp = PlayerPrefs.GetInt(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() + "_Unlock_" + number);
				if (tmp == 0)
				{
					unlocked = false;
				}
				else
				{
					unlocked = true;
				}
			}
			else
			{
				if (levelNum == 1)
				{
					unlocked = true;
					PlayerPrefs.SetInt(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() + "_Unlock_" + number, 1);
				}
				else
				{
					unlocked = false;
					PlayerPrefs.SetInt(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() +"_Unlock_" + number, 0);
				}
			}
			
			// Recupero punteggio
			if (PlayerPrefs.HasKey(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() + "_Score_" + number))
			{
				highscore = PlayerPrefs.GetInt(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() + "_Score_" + number);
			}
			else
			{
				PlayerPrefs.SetInt(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() + "_Score_" + number, 0);
			}
		}
		
		/// <summary>
		/// Merges this run's badges into the stored string, updates the star and score totals and
		/// fires unlock popups, returning true only when at least one badge was earned for the
		/// first time. It indexes three characters of the stored badge string, which the
		/// constructor guarantees by seeding "000".
		/// </summary>
		public bool save()
		{
			bool achievement = false;
			
			// Salvo stelline
			float todaysSingleStars = 0;
			if (PlayerPrefs.HasKey("truck_1stars"))
			{
				todaysSingleStars = PlayerPrefs.GetFloat("truck_1stars");
			}
			string stars = PlayerPrefs.GetString(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() + "_"+number);
			string tempStars = string.Empty;
			// A badge counts only if its stored slot is still '0', and stored '1's are kept even
			// if not earned this run. For example, stored "100" with speed and clean earned gives
			// "101", one new star and a true result.
			if (speedBadge  && stars[0] == '0')
			{
				tempStars += "1";
				achievement = true;
				todaysSingleStars ++;
			}
			else
			{
				tempStars += stars[0];	
			}
			if (parkingBadge  && stars[1] == '0')
			{
				tempStars += "1";
				achievement = true;
				todaysSingleStars ++;
			}
			else
			{
				tempStars += stars[1];	
			}
			if (cleanBadge  && stars[2] == '0')
			{
				tempStars += "1";
				achievement = true;
				todaysSingleStars ++;
			}
			else
			{
				tempStars += stars[2];	
			}
			
			// Salvo stelline correnti
			PlayerPrefs.SetFloat("truck_1stars", todaysSingleStars);
			Debug.Log ("single star"+todaysSingleStars);
			
			
			PlayerPrefs.SetString(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() + "_"+number, tempStars);
			
			//Porzione superiore
			if (tempStars == "111" && !PlayerPrefs.HasKey(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() + "_"+number+"_3stars"))
			{
				PlayerPrefs.SetInt(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() + "_"+number+"_3stars", 1);
				if (PlayerPrefs.HasKey("truck_3stars"))
				{
					float tmp = PlayerPrefs.GetFloat("truck_3stars");
					PlayerPrefs.SetFloat("truck_3stars", ++tmp);
				}
				else
				{
					PlayerPrefs.SetFloat("truck_3stars", 1);
				}
				TruckerAchievements.updateAchievements ("stars");
			}
			
			
			//Porzione in comune
			
			switch (Levels.currentLevel)
			{
			case 8:// Sblocco modalità racing del camion 1
				if (!PlayerPrefs.HasKey ("truck1_racing_unlocked"))
				{
					GameController.getInstance ().ShowUnlocked ("Mode_2");
				}
				PlayerPrefs.SetInt ("truck1_racing_unlocked", 1);
				break;
				
			// Level 16 sets two keys, so up to two popups can appear together.
			case 16://Sblocco nuovo camion
				if (!PlayerPrefs.HasKey ("truck_2_unlocked"))
				{
					GameController.getInstance ().ShowUnlocked ("Tank_2");
				}
				if (!PlayerPrefs.HasKey ("truck1_freeride_unlocked"))
				{
					GameController.getInstance ().ShowUnlocked ("Mode_4");
				}
				PlayerPrefs.SetInt ("truck_2_unlocked", 1);
				PlayerPrefs.SetInt ("truck1_freeride_unlocked", 1);
				break;
				
			case 24://Sblocco modalità extreme del camion 1
				if (!PlayerPrefs.HasKey ("truck1_extreme_unlocked"))
				{
					GameController.getInstance ().ShowUnlocked ("Mode_3");
				}
				PlayerPrefs.SetInt ("truck1_extreme_unlocked", 1);
				break;
				
			case 32://Sblocco modalità racing del camion 2
				if (!PlayerPrefs.HasKey ("truck_2_racing_unlocked"))
				{
					GameController.getInstance ().ShowUnlocked ("Mode_2");
				}
				PlayerPrefs.SetInt ("truck_2_racing_unlocked", 1);
				break;
				
			case 40://Sblocco nuovo camion
				if (!PlayerPrefs.HasKey ("truck_3_unlocked"))
				{
					GameController.getInstance ().ShowUnlocked ("Tank_3");
				}
				if (!PlayerPrefs.HasKey ("truck2_freeride_unlocked")) {
					GameController.getInstance ().ShowUnlocked ("Mode_4");
				}
				PlayerPrefs.SetInt ("truck_3_unlocked", 1);
				PlayerPrefs.SetInt ("truck2_freeride_unlocked", 1);
				break;
				
			case 48://Sblocco modalità extreme del camion 2
				if (!PlayerPrefs.HasKey ("truck_2_extreme_unlocked")) {
					GameController.getInstance ().ShowUnlocked ("Mode_3");
				}
				PlayerPrefs.SetInt ("truck_2_extreme_unlocked", 1);
				break;
				
			case 56://Sblocco modalità racing del camion 3
				if (!PlayerPrefs.HasKey ("truck_3_racing_unlocked")) {
					GameController.getInstance ().ShowUnlocked ("Mode_2");
				}
				PlayerPrefs.SetInt ("truck_3_racing_unlocked", 1);
				break;
			case 64:
				if (!PlayerPrefs.HasKey ("truck3_freeride_unlocked")) {
					GameController.getInstance ().ShowUnlocked ("Mode_4");
				}
				PlayerPrefs.SetInt ("truck3_freeride_unlocked", 1);
				break;
			case 72://Sblocco modalità extreme del camion 3
				if (!PlayerPrefs.HasKey ("truck3_extreme_unlocked")) {
					GameController.getInstance ().ShowUnlocked ("Mode_3");
				}
				PlayerPrefs.SetInt ("truck3_extreme_unlocked", 1);
				break;
			}
			
			// Salvo punteggio
			if (highscore<score)
			{
				PlayerPrefs.SetInt(difficulty.ToString()+"_"+type.ToString() + "_"+ truckType.ToString() + "_Score_" + number, score);
				
				if (PlayerPrefs.HasKey("highscore"))
				{
					int tmp = PlayerPrefs.GetInt("highscore");
					tmp-=highscore;
					tmp+=score;
					PlayerPrefs.SetInt("highscore", tmp);
				}
				else
				{
					PlayerPrefs.SetInt("highscore", score);	
				}
				TruckerAchievements.updateAchievements ("highscore");
				// Raising highscore keeps a second save() in the same run from adding the same
				// difference again.
				highscore = score;
			}
			
			return achievement;
		}
	}
	
	public GameObject[] levels;
	
	private GameObject currentLevelGO = null;
	
	/// <summary>
	/// 1-based number of the active level; setLevel, getLevel and getLevelNext index _currentLevels
	/// with it minus one.
	/// </summary>
	public static int currentLevel = 1;
	
	public static Levels.Level currentLevelObject = null;
	
	private static Difficulty _currentDifficulty = Difficulty.NORMAL;
	
	private static Mods _currentMod = Mods.CAREER;
	
	private static TruckTypes _currentTruck = TruckTypes.TRUCK_3;
	
	private static LevelTypes _currentLevelType = LevelTypes.NORMAL;
	
	/// <summary>
	/// Rebuilt by init(type, truck, diff); the index of a level is its number minus one.
	/// </summary>
	private static List<Level> _currentLevels = new List<Level>();
	
	/// <summary>
	/// Returns the enum names in declaration order, NORMAL first and FREERIDE last; the two methods
	/// below work the same way for their enums.
	/// </summary>
	public static List<string> getDifficulties()
	{
		List<string> tmp = new List<string>();
		foreach(Difficulty d in Enum.GetValues(typeof(Difficulty))) 
		{
			tmp.Add (d.ToString());
		}
		return tmp;
	}
	
	public static List<string> getLevelsTypes()
	{
		List<string> tmp = new List<string>();
		foreach(LevelTypes d in Enum.GetValues(typeof(LevelTypes))) 
		{
			tmp.Add (d.ToString());
		}
		return tmp;
	}
	
	public static List<string> getTrucksTypes()
	{
		List<string> tmp = new List<string>();
		foreach(TruckTypes d in Enum.GetValues(typeof(TruckTypes))) 
		{
			tmp.Add (d.ToString());
		}
		return tmp;
	}
	
	private List<Obstacle> _obstacles = new List<Obstacle>();
	
	private static Levels _instance = null;
	
	/// <summary>
	/// Child count of the active level's Checkpoints object, or 0 when it has none; set in Start
	/// and updateLevelPosition.
	/// </summary>
	private static int levelCheckCheckpoints = 0;
	
	/// <summary>
	/// Cached SingleLevel assets, empty until init() loads them.
	/// </summary>
	private static SingleLevel[] dbLevels = new SingleLevel[0];
	
	public static void init()
	{
		Debug.Log("Levels.init");
		
		// Loads only once; if the Resources folder yields nothing, the cache stays empty and the
		// next call tries again.
		if (dbLevels.Length == 0)
		{
			dbLevels = Array.ConvertAll(Resources.LoadAll("Levels", typeof(SingleLevel)), o => (SingleLevel)o);
		}
	}
	
	public static SingleLevel[] getAllLevels()
	{
		return Levels.dbLevels;
	}
	
	/// <summary>
	/// Fills the level list with one Level per SingleLevel asset, numbered from 1, saved under the
	/// given weather type, truck and difficulty.
	/// </summary>
	public static void init(LevelTypes type, TruckTypes truck, Difficulty diff)
	{
		init();
		_currentLevels.Clear();
		for (int i = 1; i <= dbLevels.Length; i++)
		{
			_currentLevels.Add(new Level(i, type, truck, diff));
		}
	}
	
	public static List<Levels.Level> getLevels()
	{
		return _currentLevels;
	}

	// Use this for initialization
	void Start ()
	{
		// Hides every level, then, unless the current mode is free ride, shows the one whose
		// GameLevel number matches ScreenController's current level, records its checkpoint count,
		// sizes its goal and places the truck. In free ride nothing is shown and the truck is not
		// moved here.
		foreach ( GameObject level in levels ){
			NGUITools.SetActive(level,false);
		}
		
		if (ScreenController.getInstance().currentMode==null || ScreenController.getInstance().currentMode.difficulty!=ModeTypes.FREE_RIDE)
		{
			GameObject tmpLevel = null;
			foreach ( GameObject level in levels ){
				// If several level objects share the number, the last match is the one used for
				// the goal and checkpoints.
				if ( level.GetComponent<GameLevel>().level == ScreenController.getInstance().currentLevel ){
					NGUITools.SetActive(level,true);
					tmpLevel = level;
					Transform level_cc = level.transform.Find("Checkpoints");
					if (level_cc != null)
					{
						levelCheckCheckpoints = level_cc.childCount;
					}else{
						levelCheckCheckpoints = 0;
					}
				}
			}
			
			// Set truck stop surface to achieve level!
			if (tmpLevel!=null)
			{
				Transform achievingPlatform = tmpLevel.transform.Find("Objective");
				BoxCollider collider = achievingPlatform.GetComponent<BoxCollider>();
				Transform colliderQuad = achievingPlatform.Find("Quad");
				// Add current Truck Size
				if ( ScreenController.getInstance().currentTruck!=null )
				{
					// Switches on Trucks.TruckTypes from the Trucks namespace, not
					// Levels.TruckTypes. The goal collider and its Quad marker get a size per
					// truck, for example a collider depth of 26 for TRUCK_1 and 52 for TRUCK_3.
					switch (ScreenController.getInstance().currentTruck.truck)
					{
						case Trucks.TruckTypes.TRUCK_1:
							collider.size = new Vector3(4.0f,10.0f,26.0f);
							colliderQuad.localScale = new Vector3(26.0f,6.0f,1.0f);
							break;
						case Trucks.TruckTypes.TRUCK_2:
							collider.size = new Vector3(4.0f,10.0f,13.0f);
							colliderQuad.localScale = new Vector3(13.0f,4.0f,1.0f);
							break;
						case Trucks.TruckTypes.TRUCK_3:
							collider.size = new Vector3(5.0f,10.0f,52.0f);
							colliderQuad.localScale = new Vector3(50.0f,60.0f,1.0f);
							break;
					}
				}
			}
			
			// Move truck to the init position
			moveTruck();
		}
	}
	
	/// <summary>
	/// Looks up the GameObject named "Levels" on first use and caches its component for later
	/// calls.
	/// </summary>
	public static Levels getInstance(){
		
		if ( _instance == null ){
			_instance = GameObject.Find("Levels").GetComponent<Levels>();
		}
		
		return  _instance;
	}
	
	public static void setLevel( int level){
		currentLevel = level;
		// Throws ArgumentOutOfRangeException when level is 0 or beyond the loaded list.
		currentLevelObject = _currentLevels[level-1];
	}
	
	public static Level getLevel()
	{
		// With no list loaded yet, the list falls back to the NORMAL, TRUCK_1, NORMAL saves.
		if (_currentLevels.Count == 0)
		{
			init(LevelTypes.NORMAL, TruckTypes.TRUCK_1, Difficulty.NORMAL);
		}
		
		return _currentLevels[currentLevel-1];
	}

	public static Level getLevelNext()
	{
		// Because currentLevel is 1-based, index currentLevel is the next level; with 10 levels
		// and currentLevel 10 the result is null.
		if (currentLevel < _currentLevels.Count)
		{
			return _currentLevels[currentLevel];
		}
		else
		{
			return null;
		}
	}
	
	public static Level getLevel(int num)
	{
		return _currentLevels[num-1];
	}
	
	public static void setDifficulty(Difficulty diff)
	{
		_currentDifficulty = diff;
	}
	
	public static Difficulty getDifficulty()
	{
		return _currentDifficulty;
	}

	public static void setMode(Mods mod)
	{
		_currentMod = mod;
	}
	
	public static Mods getMode()
	{
		return _currentMod;
	}

	public static void setLevelType(LevelTypes type)
	{
		_currentLevelType = type;
	}
	
	public static LevelTypes getLevelType()
	{
		return _currentLevelType;
	}
	
	public static void setTruck(TruckTypes truck)
	{
		_currentTruck = truck;
	}
	
	public static TruckTypes getTruck()
	{
		return _currentTruck;
	}
	
	/// <summary>
	/// Runs the same steps as Start for a level change, so the two bodies must change together.
	/// </summary>
	public void updateLevelPosition()
	{
		foreach ( GameObject level in levels ){
			NGUITools.SetActive(level,false);
		}
		
		if (ScreenController.getInstance().currentMode==null || ScreenController.getInstance().currentMode.difficulty!=ModeTypes.FREE_RIDE)
		{
			GameObject tmpLevel = null;
			foreach ( GameObject level in levels ){
				if ( level.GetComponent<GameLevel>().level == ScreenController.getInstance().currentLevel ){
					NGUITools.SetActive(level,true);
					tmpLevel = level;
					Transform level_cc = level.transform.Find("Checkpoints");
					if (level_cc != null)
					{
						levelCheckCheckpoints = level_cc.childCount;
					}else{
						levelCheckCheckpoints = 0;
					}
				}
			}
			
			// Set truck stop surface to achieve level!
			if (tmpLevel!=null)
			{
				Transform achievingPlatform = tmpLevel.transform.Find("Objective");
				BoxCollider collider = achievingPlatform.GetComponent<BoxCollider>();
				Transform colliderQuad = achievingPlatform.Find("Quad");
				// Add current Truck Size
				if ( ScreenController.getInstance().currentTruck!=null )
				{
					switch (ScreenController.getInstance().currentTruck.truck)
					{
						case Trucks.TruckTypes.TRUCK_1:
							collider.size = new Vector3(4.0f,10.0f,26.0f);
							colliderQuad.localScale = new Vector3(26.0f,6.0f,1.0f);
							break;
						case Trucks.TruckTypes.TRUCK_2:
							collider.size = new Vector3(4.0f,10.0f,13.0f);
							colliderQuad.localScale = new Vector3(13.0f,4.0f,1.0f);
							break;
						case Trucks.TruckTypes.TRUCK_3:
							collider.size = new Vector3(5.0f,10.0f,52.0f);
							colliderQuad.localScale = new Vector3(50.0f,60.0f,1.0f);
							break;
					}
				}
			}
			
			// Move truck to the init position
			moveTruck();
		}
	}

	
	/// <summary>
	/// Obstacles registered here are reset by restart().
	/// </summary>
	public void addObstalce( Obstacle ob ){
		_obstacles.Add(ob);
	}

	/// <summary>
	/// Resets every registered obstacle, then places the truck again, which in free ride sends it
	/// back to its own start.
	/// </summary>
	public void restart()
	{
		foreach ( Obstacle ob in _obstacles ){
			ob.restart();
		}
		// Move truck
		moveTruck();
	}
	
	/// <summary>
	/// In free ride the truck returns to its own start. Otherwise it goes to the active level's
	/// TruckPosition child, found by path, and when a TrailerPosition child exists the trailer is
	/// disconnected and moved there.
	/// </summary>
	private void moveTruck()
	{
		if (ScreenController.getInstance().currentMode!=null && ScreenController.getInstance().currentMode.difficulty==ModeTypes.FREE_RIDE)
		{
			GameController.getInstance().truck.GetComponent<Truck>().moveToInit();
		}
		else
		{
			foreach ( GameObject level in getInstance().levels ){
				if ( level.GetComponent<GameLevel>().level == ScreenController.getInstance().currentLevel ){
						// When no level matches, currentLevelGO keeps its earlier value, so the
						// truck goes back to the last level it was placed in.
						currentLevelGO = level;
				}
			}

			if ( currentLevelGO != null ){
				GameObject objtruckPosition = GameObject.Find(currentLevelGO.name+"/TruckPosition");

				GameController.getInstance().truck.GetComponent<Truck>().moveTo ( objtruckPosition.transform);
					
				GameObject objTrailerPosition = GameObject.Find(currentLevelGO.name+"/TrailerPosition");
				if ( objTrailerPosition != null )
				{
					GameController.getInstance().truck.GetComponent<Truck>().disconnectTrailer();
					GameController.getInstance().truck.GetComponent<Truck>().moveTrailerTo(objTrailerPosition.transform);
				}
			}
		}
	}
	
	public static int getCheckpointsNumber()
	{
		return Levels.levelCheckCheckpoints;
	}
	
	public void unlockLevel() 
	{
		// After the last level there is none to unlock.
		Level level = Levels.getLevelNext();
		if (level != null)
			level.Unlocked = true;
	}
	/// <summary>
	/// num is 1-based; the Unlocked setter writes the PlayerPrefs flag for that level.
	/// </summary>
	public void unlockLevel(int num) 
	{
		Level level = Levels.getLevel(num);
		level.Unlocked = true;
	}
	/// <summary>
	/// Static form of unlockLevel(num), usable without a Levels instance.
	/// </summary>
	public static void unlockLevelHack(int num)
	{
		Level level = Levels.getLevel(num);
		level.Unlocked = true;
	}
}
