/*
 * Binds an NGUI scroll bar to one setting, chosen by type: music volume, sound volume or control
 * sensitivity. Start reads the current value into the bar and subscribes OnChange, which writes
 * the bar's value back to the same setting.
 */
using UnityEngine;


public class CustomSettingsScroll : MonoBehaviour
{
	//--------------------------
	public UI2DSprite foreground;
	
	//--------------------------
	public enum ScrollType {MUSIC, SOUND, SENSIVITY };

	//--------------------------
	public ScrollType type;
	
	//--------------------------
	protected UIScrollBar scroll;

	//--------------------------
	public virtual void Start()
	{
		scroll = gameObject.GetComponent<UIScrollBar>();
		// Only drag completion is subscribed, so the setting is written once when a drag ends
		// rather than continuously while dragging.
		scroll.onDragFinished += OnChange;
		
		switch(type)
		{
			case ScrollType.MUSIC :
				scroll.value =  SoundManager.getInstance().GetMusicValue();
				break;	
			
			case ScrollType.SOUND :
				scroll.value = SoundManager.getInstance().GetSoundValue();
				break;
			
			case ScrollType.SENSIVITY :
				scroll.value = Controllers.getSensitivity();
				break;
		}
	}
	
	//--------------------------
	private void Update()
	{
	
	}

	//--------------------------
	public virtual void OnChange()
	{
		switch(type)
		{
			case ScrollType.MUSIC :
				SoundManager.getInstance().SetMusicValue(scroll.value);
				break;	
				
			case ScrollType.SOUND :
				SoundManager.getInstance().SetSoundValue(scroll.value);
				break;
			
			case ScrollType.SENSIVITY :
				Controllers.setSensitivity(scroll.value);
				break;
		}
	}	
}
