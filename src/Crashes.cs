/*
 * Each GUI pass lists `CrashReport.reports`, one row per report showing its time, with a button
 * that logs its text and another that removes it.
 */
using UnityEngine;

public class Crashes : MonoBehaviour
{
		void OnGUI ()
		{
				CrashReport[] reports = CrashReport.reports;
	
				GUILayout.Label ("Crash reports:");
				foreach (CrashReport report in reports) {
						GUILayout.BeginHorizontal ();
						GUILayout.Label ("Crash: " + report.time);
						if (GUILayout.Button ("Log")) {
								Debug.Log (report.text);
						}
						if (GUILayout.Button ("Remove")) {
								report.Remove ();
						}
						GUILayout.EndHorizontal ();
				}
		}
}
