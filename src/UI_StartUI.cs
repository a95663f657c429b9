/*
 * Main menu that routes its four buttons to starting a run or to opening the boosts, ranking and
 * settings screens. It also sends Escape, Unity's Android back key, into the native exit flow.
 */
using UnityEngine;

public class UI_StartUI : Cyvotor_ComponentSingletonObject<UI_StartUI> {

    public GUI_Button startButton;
	public GUI_Button boostsButton;
	public GUI_Button topRunButton;
	public GUI_Button settingButton;

	private static bool isInited = false;
	// Use this for initialization
	void Start () {
		
		this.startButton.SetNewListener (startButton_OnClick);
		this.boostsButton.SetNewListener (boostsButton_OnClick);
		this.topRunButton.SetNewListener (topRunButton_OnClick);
		this.settingButton.SetNewListener (settingButton_OnClick);
		// The static flag survives reloads of this menu, so the native pop window is offered once
		// at most, and only after its data reports as loaded.
		if(!isInited && ZyManager.isPopWindowDataLoaded()){
			isInited = true;
			ZyManager.ShowPopWindow();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {

			ZyManager.CallAppExit();
		}
	}

	void startButton_OnClick(GameObject go){
		Run_GameManger.instance.StartGame ();
	}

	void boostsButton_OnClick(GameObject go){
		UI_BoostsUI.instance.Show ();
	}

	void topRunButton_OnClick(GameObject go){
		UI_TopRunUI.instance.Show ();
	}

	void settingButton_OnClick(GameObject go){
		UI_SettingUI.instance.Show ();
	}
}
