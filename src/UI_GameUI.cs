using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Drives the in-run HUD. Each frame it copies score and gold from the game manager and shows how
/// far the score is below the rank-1 score. It also shows one timer row per active prop, reacting
/// to the player's prop add and remove events. Rows are pooled: a hidden list holds reusable rows,
/// starting with the template itself, and a new clone is made only when that list is empty; when a
/// prop stops, its row goes back to the pool.
/// </summary>
public class UI_GameUI : Cyvotor_ComponentSingletonObject<UI_GameUI> {

	public GUI_Button homeButton;
	public Text scoreText;
	public Text goldText;
	public Text topRunText;
	public GameObject topRunUI;
	public Transform propsTimeUIRoot;
	public UI_GameUI_PropsTimeUI assetPropsTimeUI;
	List<UI_GameUI_PropsTimeUI> propsTimeUIList = new List<UI_GameUI_PropsTimeUI>();
	List<UI_GameUI_PropsTimeUI> hidePropsTimeUIList = new List<UI_GameUI_PropsTimeUI>();
	// Use this for initialization
	void Start () {
		homeButton.SetNewListener(HomeButton_OnClick);
		Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.getPlayer.onPropActivateAdd += OnPropGet;
		Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.getPlayer.onPropActivateRemove += OnPropsStop;
		// The template row is hidden and becomes the first pooled row, so the first prop reuses it
		// without cloning.
		assetPropsTimeUI.Hide ();
		hidePropsTimeUIList.Add (assetPropsTimeUI);
	}
	
	// Update is called once per frame
	void Update () {
		scoreText.text = Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.getGamingData.getScore.ToString();
		goldText.text = Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.getGamingData.getGold.ToString();
        // Example: a rank-1 score of 500 and a current score of 480 gives a gap of 20, which is
        // shown; at 501 the gap is -1 and the panel hides. A tie, with a gap of 0, still shows the
        // panel.
        int gap = PlayerDataManger.inter.GetScoreFromRank(1) - Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.getGamingData.getScore;
        if (gap >= 0)
        {
            topRunText.text = gap.ToString();
			topRunUI.SetActive(true);
        }
        else
        {
            topRunUI.SetActive(false);
        }
	}

	void OnPropGet(Run_Player.PropActivate getActivate)
	{
		if (hidePropsTimeUIList.Count <= 0) {
			GameObject tempGo = Instantiate (assetPropsTimeUI.gameObject, propsTimeUIRoot);
			UI_GameUI_PropsTimeUI tempUI = tempGo.GetComponent<UI_GameUI_PropsTimeUI> ();
			tempUI.Hide ();
			hidePropsTimeUIList.Add (tempUI);
		}
		// Takes the first pooled row and moves it to the active list; SetPropActivate then binds
		// the row and activates its object.
		UI_GameUI_PropsTimeUI useUI = hidePropsTimeUIList [0];
		hidePropsTimeUIList.Remove (useUI);
		propsTimeUIList.Add (useUI);
		useUI.SetPropActivate (getActivate);
	}

	public void OnPropsStop(Run_Player.PropActivate stopActivate)
	{
		for (int i = 0; i < propsTimeUIList.Count; i++) {
			UI_GameUI_PropsTimeUI tempUI = propsTimeUIList [i];
			// Matching is by reference. Only the first matching row is recycled, and an activation
			// that no row holds changes nothing.
			if (tempUI.getPropActivate == stopActivate) {
				tempUI.Hide ();
				propsTimeUIList.Remove (tempUI);
				hidePropsTimeUIList.Add (tempUI);
				// Returning at once means the list is never iterated again after the removal.
				return;
			}
		}
	}


	public void Show()
	{
		gameObject.SetActive (true);
	}

	public void Hide()
	{
		gameObject.SetActive (false);
	}

	public void HomeButton_OnClick(GameObject go)
	{
		// The home button opens the pause panel; it does not leave the scene.
		Cyvotor_ComponentSingletonObject<UI_PuasedUI>.instance.Show ();
	}
}
