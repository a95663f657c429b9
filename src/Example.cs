/*
 * Starts the Umeng analytics session with logging turned on, then draws two buttons that report
 * the start and the finish of a named level.
 */
using UnityEngine;

public class Example : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Umeng.Analytics.StartWithAppKeyAndChannelId("app key", "App Store"); 
		Umeng.Analytics.SetLogEnabled (true);
	}
	
	void OnGUI()
	{
		// Level
		if (GUI.Button(new Rect(150, 100, 500, 100), "StartLevel")) {
			Umeng.GA.StartLevel("your level name"); 
		}

		if (GUI.Button(new Rect(150, 300, 500, 100), "FinishLevel")) {
			Umeng.GA.FinishLevel("your level name"); 
		}
	}
}
