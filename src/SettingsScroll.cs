/*
 * Binds a scroll bar's barSize to music volume, sound volume or sensitivity, chosen by type. Start
 * loads the stored value into the bar, and ending a drag or pressing up or down writes it back.
 */
using UnityEngine;

public class SettingsScroll : CustomSettingsScroll
{
		public float stepValue = 0.01f;
		
		public override void Start ()
		{
				
				scroll = gameObject.GetComponent<UIScrollBar> ();
				// A value is saved when a drag finishes, not during the drag.
				scroll.onDragFinished += OnChange;
				switch (type) {
			
				case ScrollType.MUSIC:
						scroll.barSize = SoundManager.getInstance ().GetMusicValue ();
						break;
				case ScrollType.SOUND:
						scroll.barSize = SoundManager.getInstance ().GetSoundValue ();
						break;
				case ScrollType.SENSIVITY:
						scroll.barSize = Controllers.getSensitivity ();
						break;
				}
		}
		
		public override void OnChange ()
		{
				updateValues ();
		}
		
		public void up ()
		{
				// Each step of stepValue (0.01 by default) is saved at once; no step is taken once
				// barSize has reached 1.
				if (scroll.barSize < 1.0f) {
						scroll.barSize += stepValue;
						OnChange ();
				}
		}
		
		public void down ()
		{
				// The down step stops once barSize is 0 or less.
				if (scroll.barSize > 0f) {
						scroll.barSize -= stepValue;
						OnChange ();
				}
		}
		
		public void save ()
		{
				updateValues ();
		}
		
		private void updateValues ()
		{
				switch (type) {
			
				case ScrollType.MUSIC:
						SoundManager.getInstance ().SetMusicValue (scroll.barSize);
						break;
				case ScrollType.SOUND:
						SoundManager.getInstance ().SetSoundValue (scroll.barSize);
						break;
				case ScrollType.SENSIVITY:
						Controllers.setSensitivity (scroll.barSize);
						break;
				}
		}
		
}
