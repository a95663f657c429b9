using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the high-score list; UI_TopRunUI fills only its score text.
/// </summary>
public class UI_RankingPlayerUI : MonoBehaviour {

	public Text rankingText;
	public Image playerIcon;
	public Text playerNameText;
	public Text scoreText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetScoreText(string score){
		this.scoreText.text = score;
	}
}
