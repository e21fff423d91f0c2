using UnityEngine;
using System;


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
		UIProgressBar pb = ((UIProgressBar)scroll);
		// OnChange runs only when a drag finishes, not on every value change, so setting the value
		// below does not write the setting back.
		pb.onDragFinished = (UIProgressBar.OnDragFinished) Delegate.Combine(pb.onDragFinished, new UIProgressBar.OnDragFinished(OnChange));
		
		switch(type)
		{
			case ScrollType.MUSIC :
				((UIProgressBar)scroll).value =  SoundManager.getInstance().GetMusicValue();
				break;	
			
			case ScrollType.SOUND :
				((UIProgressBar)scroll).value = SoundManager.getInstance().GetSoundValue();
				break;
			
			case ScrollType.SENSIVITY :
				((UIProgressBar)scroll).value = Controllers.getSensitivity();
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
		// The bar value, 0 to 1, is passed to the setting unchanged.
		switch(type)
		{
			case ScrollType.MUSIC :
				SoundManager.getInstance().SetMusicValue(((UIProgressBar)scroll).value);
				break;	
				
			case ScrollType.SOUND :
				SoundManager.getInstance().SetSoundValue(((UIProgressBar)scroll).value);
				break;
			
			case ScrollType.SENSIVITY :
				Controllers.setSensitivity(((UIProgressBar)scroll).value);
				break;
		}
	}	
}
