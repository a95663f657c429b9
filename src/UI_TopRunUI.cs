/*
 * Ranking screen that fills its rows with scores from PlayerDataManger each time it is shown. Row
 * index i shows rank i+1, so row 0 shows rank 1.
 */
using UnityEngine;

public class UI_TopRunUI : Cyvotor_ComponentSingletonObject<UI_TopRunUI> {
	public UI_RankingPlayerUI[] rankPlayerUIs;

	public GUI_Button closeButton;
	// Use this for initialization
	void Start () {
		Hide ();
		this.closeButton.SetNewListener (closeButton_OnClick);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void closeButton_OnClick(GameObject go){
		Hide ();
	}


	#region 公共方法
	public override void Show ()
	{
		base.Show ();
		for (int i = 0; i < this.rankPlayerUIs.Length; i++) {
			this.rankPlayerUIs[i]. SetScoreText( "Score:"+PlayerDataManger.inter.GetScoreFromRank(i+1));
		}
	}
	#endregion
}
