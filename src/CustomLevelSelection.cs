/*
 * Drives one level button in the level grid. setLevel copies a Levels.Level into the button,
 * setting the weather icon, three badge tints and a plain, gold or locked background, and records
 * whether the level is locked. Clicking an unlocked button selects the level and loads preGame.
 * Clicking a locked one sends unlock_all_levels to PaymentSystem. unlockAllLevels writes an unlock
 * key for every combination and then refreshes every button under LevelsPanel.
 */
using UnityEngine;

public class CustomLevelSelection : MonoBehaviour {
	//--------------------------
	protected bool isLocked = false;
	public UILabel label;

	//--------------------------
	public GameObject cleanBadge;
	public GameObject parkingBadge;
	public GameObject speedBadge;

	public GameObject background;
	public GameObject backgroundGold;
	public GameObject backgroundLocked;

	public GameObject rainIcon;
	public GameObject snowIcon;

	public GameObject proBadge;
	public GameObject lockSprite;

	public GameObject badges;

	public string takenSprite;
	public string nottakenSprite;

	public Levels.Level lvl;

	public int levelNumber = 1;

    //--------------------------
    private void Start()
    {

    }
	
    //--------------------------
    private void Update()
    {

    }
	
    //--------------------------
    private void OnClick()
    {
        // isLocked stays false until setLevel runs, so a button that never received a level loads
        // levelNumber, which defaults to 1.
        if(!isLocked)
        {
            Levels.setLevel(levelNumber);
			Application.LoadLevel("preGame");
        }
        else
        {
            PaymentSystem.buyItem("unlock_all_levels",gameObject);
        }
    }

    //--------------------------
    public void unlockAllLevels()
    {
		foreach (string diff in Levels.getDifficulties())
		{
			foreach (string type in Levels.getLevelsTypes())
			{
				foreach (string truck in Levels.getTrucksTypes())
				{
					// Keys take the form difficulty_type_truck_Unlock_n. For example, difficulty
					// D, type T and truck K give D_T_K_Unlock_1 through D_T_K_Unlock_32.
					for (int i = 1; i <= 32; i++)
					{
						PlayerPrefs.SetInt(diff.ToString() + "_" + type.ToString() + "_" + truck.ToString() + "_Unlock_" + i, 1);
					}
				}
			}
		}
		Debug.Log("unlockAllLevels event");
		
		// The list is read again after the keys are written. Buttons found under LevelsPanel take
		// levels by position, the first getting levels[0].
		System.Collections.Generic.List<Levels.Level> levels = Levels.getLevels();
		Debug.Log(levels.Count);
		LevelSelection[] buttons = GameObject.Find("LevelsPanel").GetComponentsInChildren<LevelSelection>();
		
		int index = 0;
		foreach (LevelSelection but in buttons)
		{
			but.setLevel(levels[index]);
			index++;
		}
    }

	//--------------------------
	public virtual void setLevel(Levels.Level level)
	{
		lvl = level;
		levelNumber = level.Number;
		// The number is written again in both unlocked branches; the locked branch clears it.
		label.text = levelNumber.ToString();
		
		if (level.Unlocked)
		{
			// Weather icons change only for unlocked levels, so a locked button keeps whichever
			// icons were last active.
			switch(lvl.type)
			{
			case Levels.LevelTypes.NORMAL :
				
				NGUITools.SetActive(rainIcon, false);
				NGUITools.SetActive(snowIcon, false);
				
				break;	
				
			case Levels.LevelTypes.RAIN :
				
				NGUITools.SetActive(rainIcon, true);
				NGUITools.SetActive(snowIcon, false);

				break;
			
			case Levels.LevelTypes.SNOW :
				
				NGUITools.SetActive(rainIcon, false);
				NGUITools.SetActive(snowIcon, true);

				break;
			}
			
			if (level.CleanBadge)
			{
				// An earned badge gets an opaque yellow tint, and a missing badge the grey tint
				// used in the else branches below.
				cleanBadge.GetComponent<UI2DSprite>().color = new Color(0.99f, 0.914f, 0.078f, 1f);
			}
			else
			{
				cleanBadge.GetComponent<UI2DSprite>().color = new Color(0.496f, 0.492f, 0.429f, 1f);
			}

			if (level.ParkingBadge)
			{
				parkingBadge.GetComponent<UI2DSprite>().color = new Color(0.99f, 0.914f, 0.078f, 1f);
			}
			else
			{
				parkingBadge.GetComponent<UI2DSprite>().color = new Color(0.496f, 0.492f, 0.429f, 1f);
			}
			
			if (level.SpeedBadge)
			{
				speedBadge.GetComponent<UI2DSprite>().color = new Color(0.99f, 0.914f, 0.078f, 1f);
			}
			else
			{
				speedBadge.GetComponent<UI2DSprite>().color = new Color(0.496f, 0.492f, 0.429f, 1f);
			}
			
			// All 3 badges -> Gold background, else normal background
			if (level.CleanBadge && level.ParkingBadge && level.SpeedBadge)
			{
				NGUITools.SetActive(background, false);
				NGUITools.SetActive(backgroundGold, true);
				NGUITools.SetActive(backgroundLocked, false);
				NGUITools.SetActive(lockSprite, false);				
				label.text = levelNumber.ToString();
			}
			else
			{
				NGUITools.SetActive(background, true);
				NGUITools.SetActive(backgroundGold, false);
				NGUITools.SetActive(backgroundLocked, false);
				NGUITools.SetActive(lockSprite, false);				
				label.text = levelNumber.ToString();
			}
			
			isLocked = false;
		}
		else
		{
			// When locked, only the locked background and the lock sprite show, the number is
			// hidden, and every badge is greyed whatever the level's badge flags are.
			NGUITools.SetActive(background, false);
			NGUITools.SetActive(backgroundGold, false);
			NGUITools.SetActive(backgroundLocked, true);
			NGUITools.SetActive(lockSprite, true);
			label.text = string.Empty;
			
			cleanBadge.GetComponent<UI2DSprite>().color = new Color(0.496f, 0.492f, 0.429f, 1f);
			
			parkingBadge.GetComponent<UI2DSprite>().color = new Color(0.496f, 0.492f, 0.429f, 1f);
	
			speedBadge.GetComponent<UI2DSprite>().color = new Color(0.496f, 0.492f, 0.429f, 1f);

			// OnClick reads this flag to choose between loading the level and requesting
			// unlock_all_levels.
			isLocked = true;
		}
	}
}
