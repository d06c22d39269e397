/*
 * Shows and toggles debug settings held in the static QA class. Awake loads them, and each Check
 * method changes one setting, then calls Refresh to rewrite the label. The boolean fields choose
 * which setting this label shows; when several are set, the last matching branch in Refresh
 * decides the text. A "V" is appended to an enabled setting. The class also shows and hides a
 * dialog and sets a rate-me preference flag.
 */
using UnityEngine;

public class QAText : MonoBehaviour {
		public bool levels;
		public bool hints;
		public bool objects;
		public bool time;
		public bool rate_me;
		public bool reset_hints;
		
		public tk2dTextMesh text;

		public ControllerCommonDialog dialog;

		 void Awake () {
				QA.LOAD ();		
		}

		void Start () {
				Refresh ();
		}

		void Refresh ()
		{
				if (levels) {
						text.text = "Unlock All Levels " + (QA.UNLOCK_ALL ? "V" : string.Empty);
				}
				if (hints) {
						text.text = "Infinite Hints " + (QA.INFINITE_HINTS ? "V" : string.Empty);
				}
				if (time) {
						text.text = "Infinite Time " + (QA.INFINITE_TIME ? "V" : string.Empty);
				}
				if (objects) {
						text.text = "Find " + QA.COUNT + " objects";
				}
				if (text != null) 
						text.Commit ();
		}

		public void CheckLevels ()
		{
				QA.CheckUnlockAll ();
				Refresh ();
		}

		public void CheckHints ()
		{
				QA.CheckInfiniteHints ();
				Refresh ();
		}

		public void CheckTime ()
		{
				QA.CheckInfiniteTime ();
				Refresh ();
		}

		public void CheckObjects ()
		{
				// Cycles 1, 15, 50 and back to 1; any other value also goes to 1.
				if (QA.COUNT == 1)
						QA.COUNT = 15;
				else if (QA.COUNT == 15)
						QA.COUNT = 50;
				else if (QA.COUNT == 50)
						QA.COUNT = 1;
				else
						QA.COUNT = 1;

				Refresh ();
		}

		public void ClickDebug ()
		{
				dialog.Show ();
		}
	
		public void OnClose ()
		{
				dialog.Hide ();
		}

		public void ResetRateMe ()
		{
				PlayerPrefs.SetInt ("SHOW_RATE_ME", 1);
		}

		public void ResetHints ()
		{
		}
		
}
