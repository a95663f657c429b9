/*
 * Settings panel whose sound and music buttons flip the static AudionManger.soundOff and musiceOff
 * flags and relabel themselves to match. Start wires the listeners, labels both buttons from the
 * current flags, then hides the panel until something calls Show.
 */
using UnityEngine;

public class UI_SettingUI : Cyvotor_ComponentSingletonObject<UI_SettingUI> {

	public GUI_Button soundButton;
	public GUI_Button musicButton;
	public GUI_Button closeButton;

	// Use this for initialization
	void Start () {

		this.closeButton.SetNewListener (closeButton_OnClick);
		this.soundButton.SetNewListener (soundButton_OnClick);
		this.musicButton.SetNewListener (musicButton_OnClick);

		ShowSoundButtonInfo ();
		ShowMusicButtonInfo ();

		Hide ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void closeButton_OnClick(GameObject go){
		Hide ();
	}

	void soundButton_OnClick(GameObject go){
		// Each click toggles the shared flag, so the label is refreshed right after to stay in
		// step with it.
		AudionManger.soundOff = !AudionManger.soundOff;
		ShowSoundButtonInfo ();
	}

	void ShowSoundButtonInfo(){
		if (AudionManger.soundOff) {
			this.soundButton.SetText("Sound:Off");
		} else {
			this.soundButton.SetText("Sound:On");
		}
	}

	void musicButton_OnClick(GameObject go){
		AudionManger.musiceOff = !AudionManger.musiceOff;
		ShowMusicButtonInfo ();
	}

	void ShowMusicButtonInfo(){
		if (AudionManger.musiceOff) {
			this.musicButton.SetText("Music:Off");
		} else {
			this.musicButton.SetText("Music:On");
		}
	}
}
