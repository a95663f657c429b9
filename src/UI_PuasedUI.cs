/*
 * Pause screen that freezes game time while it is shown and, on resume, runs a short countdown
 * before handing control back to the game UI. Show sets timeScale to zero and shows the menu
 * panel. Resume switches to the countdown panel, which Update ticks down on unscaled time, because
 * scaled time is stopped.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PuasedUI : Cyvotor_ComponentSingletonObject<UI_PuasedUI> {

	public GameObject userUI;
	public GameObject countdownUI;

	public Text countdownText;

	public GUI_Button homeButton;
	public GUI_Button resumeButton;

	/// <summary>
	/// 是否正在显示倒计时UI
	/// </summary>
	public bool showCountdownUI;

	/// <summary>
	/// 用来记录时间
	/// </summary>
	float timeNote;
	int timeCountdown = 4;

	// Use this for initialization
	void Start () {
		this.homeButton.SetNewListener (homeButton_OnClick);
		this.resumeButton.SetNewListener (resumeButton_OnClick);
		Hide();
	}
	
	// Update is called once per frame
	void Update () {

		// Ticks once every 0.7 seconds of real time. Starting from 3 the text reads 2, 1, 0, and
		// at 0 the screen closes, about 2.1 seconds after resume.
		if(this.showCountdownUI && (Time.unscaledTime-timeNote)>=0.7f){
			this.timeNote = Time.unscaledTime;
			this.timeCountdown--;

			this.countdownText.text = this.timeCountdown.ToString();

			if(this.timeCountdown <=0){
				Hide();
				UI_GameUI.instance.Show();
			}
		}
	}

	//回到首页
	void homeButton_OnClick(GameObject go){
		Hide ();
		Cyvotor_ComponentSingletonObject<UI_GameUIManger>.instance.HomeButtonEvent();
	}
	//继续游戏
	void resumeButton_OnClick(GameObject go){
		showCountdownUI = true;
		userUI.SetActive (false);
		countdownUI.SetActive (true);
		this.timeNote = Time.unscaledTime;
		this.timeCountdown = 3;
		this.countdownText.text = this.timeCountdown.ToString ();
	}

	#region 公共方法
	/// <summary>
	/// Shows this UI.
	/// </summary>
	public override void Show ()
	{
		base.Show ();
		Time.timeScale = 0.0f;
		userUI.SetActive (true);
		countdownUI.SetActive (false);
		this.showCountdownUI = false;
		this.countdownText.text = string.Empty;
		UI_GameUI.instance.Hide ();
	}
	
	/// <summary>
	/// Hides this UI.
	/// </summary>
	public override void Hide ()
	{
		base.Hide ();
		Time.timeScale = 1.0f;
		userUI.SetActive (false);
		countdownUI.SetActive (false);
	}
	#endregion
}
