using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel shown when the player reaches a high score. Show displays the final score, spawns a copy
/// of the player's UI model under playerRoot with its run animation on, plays the root's animation,
/// and starts event music and a ranking sound. Closing the panel asks the game manager for the
/// GameOver status, and the UI manager responds by showing the game-over panel.
/// </summary>
public class UI_HighScoreUI : Cyvotor_ComponentSingletonObject<UI_HighScoreUI>
{
    public Text scoreText;
    public GUI_Button closeButton;
    public Transform playerRoot;
    // Use this for initialization
    void Start()
    {
        closeButton.SetNewListener(closeButton_OnClick);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void closeButton_OnClick(GameObject go)
    {
        Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.SetGameStatus(Run_GameManger.GameStatus.GameOver);
    }

    public override void Show()
    {
        base.Show();
        scoreText.text = Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.getGamingData.getScore.ToString();
        GameObject playerGo = Instantiate(Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.getPlayer.playerUIModel);
        // Local position, scale and rotation are reset after parenting, so the model sits at
        // playerRoot's origin.
        playerGo.transform.parent = playerRoot;
        playerGo.transform.localPosition = Vector3.zero;
        playerGo.transform.localScale = Vector3.one;
        playerGo.transform.localEulerAngles = Vector3.zero;
        playerGo.GetComponentInChildren<Animator>().SetBool("Run", true);
        playerRoot.GetComponent<Animation>().Play();
		AudionManger.inter.Play ("bgm_ingame_event", true);
        AudionManger.inter.Play("result_global_ranking");
    }
}
