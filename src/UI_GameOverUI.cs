using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game-over panel kept as a singleton component: Show fills it from the finished run and saved
/// player data, and each button hands control to another singleton.
/// </summary>
public class UI_GameOverUI : Cyvotor_ComponentSingletonObject<UI_GameOverUI> {

	public Text scoreText;
	public Text goldText;
	public Text playerGoldText;
	public GUI_Button homeButton;
	public GUI_Button boostsButton;
	public GUI_Button playButton;
	public Transform playerRoot;
	/// <summary>
	/// Slot i shows the saved score for rank i + 1; null slots are skipped.
	/// </summary>
	public UI_RankingPlayerUI[] rankingPlayers=new UI_RankingPlayerUI[3];

	// Use this for initialization
	void Start () {
		//加载listener
		homeButton.SetNewListener(homeButton_OnClick);
		boostsButton.SetNewListener(boostsButton_OnClick);
		playButton.SetNewListener(playButton_OnClick);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void homeButton_OnClick(GameObject go){
		Cyvotor_ComponentSingletonObject<UI_GameUIManger>.instance.HomeButtonEvent();
	}

	private void boostsButton_OnClick(GameObject go){
		// The boosts panel gets CloseBoostsUIEvent as its close callback, and the player model is
		// hidden while that panel is open.
		Cyvotor_ComponentSingletonObject<UI_BoostsUI>.instance.Show (CloseBoostsUIEvent);
		playerRoot.gameObject.SetActive (false);
	}

	/// <summary>
	/// Shows the player model again and restarts its "Cry" animation.
	/// </summary>
	private void CloseBoostsUIEvent(){
		playerRoot.gameObject.SetActive (true);
		playerRoot.GetComponentInChildren<Animator> ().Play ("Cry");
	}

	private void playButton_OnClick(GameObject go){
		Cyvotor_ComponentSingletonObject<UI_GameUIManger>.instance.ResetButtonEvent();
	}

	/// <summary>
	/// 展示窗口
	/// </summary>
	public void Show(){
		this.gameObject.SetActive (true);
		scoreText.text = Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.getGamingData.getScore.ToString ();
		goldText.text = Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.getGamingData.getGold.ToString ();

		playerGoldText.text = PlayerDataManger.inter.gold.ToString ();

		for (int i = 0; i < rankingPlayers.Length; i++) {
			UI_RankingPlayerUI rpu = rankingPlayers [i];
			if (rpu != null) {
				// Ranks are 1-based, so slots 0, 1 and 2 ask for ranks 1, 2 and 3.
				int s=PlayerDataManger.inter.GetScoreFromRank (i + 1);
				// A score of 0 is shown as the text "Null" rather than "0".
				if(s != 0){
					rpu.SetScoreText(s.ToString());
				}else{
					rpu.SetScoreText("Null");
				}
			}
		}

		//角色动画
		GameObject playerModelUI = Instantiate (Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.getPlayer.playerUIModel);
		// The model is parented to playerRoot, then its local transform is reset so it sits at
		// playerRoot's origin.
		playerModelUI.transform.parent = playerRoot;
		playerModelUI.transform.localPosition =Vector3.zero;
		playerModelUI.transform.localScale = Vector3.one;
		playerModelUI.transform.localEulerAngles = Vector3.zero;
		playerModelUI.GetComponentInChildren<Animator> ().Play ("Cry");

		//插屏广告
		ADManger.ShowInterstitial ();
	}

	/// <summary>
	/// 隐藏窗口
	/// </summary>
	public void Hide(){
		// Hiding only deactivates the panel and leaves its texts and model in place.
		this.gameObject.SetActive (false);
	}
}
