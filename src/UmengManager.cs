/*
 * Survives scene loads and forwards app quit, pause and resume to the matching Umeng analytics
 * session calls.
 */
using UnityEngine;

public class UmengManager : MonoBehaviour {

	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	//应用退出
	void OnApplicationQuit()
	{
		Umeng.Analytics.onKillProcess();
	}

	//进入背景
	void OnApplicationPause(bool isPause)
	{
		if (isPause) 
		{
			Umeng.Analytics.onPause();
		} 
		else 
		{
			Umeng.Analytics.onResume();
		}
	}
}
