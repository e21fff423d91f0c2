using UnityEngine;

public class UIAchievementPanel : MonoBehaviour {

	public Animation animation;
	public UILabel text;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void openPopup(TruckerAchievement achievement){
		// A call while the animation plays is dropped, not queued.
		if(!animation.isPlaying){
			text.text = achievement.description;
			animation.Play();
		}
	}
	
}
