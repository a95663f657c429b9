/*
 * Changes which top-level panels are visible when the game manager reports a status change, and
 * starts music in Start. Both button handlers reload the current scene. Before the reload, the
 * home handler sets the static startGame flag to false and the reset handler sets it to true.
 */
using UnityEngine;

public class UI_GameUIManger : Cyvotor_ComponentSingletonObject<UI_GameUIManger>
{

    // Use this for initialization
    void Start()
    {
        // The subscription is made in Start, so this handler does not see status changes raised
        // before then.
        Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.onGameStatusChange += OnGameStatusChange;
        AudionManger.inter.Play("Playtime",true);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnGameStatusChange(Run_GameManger.GameStatus changeStatus)
    {
        switch (changeStatus)
        {
            // In Wait, the start panel is the only one of these four panels that is shown.
            case Run_GameManger.GameStatus.Wait:
                Cyvotor_ComponentSingletonObject<UI_StartUI>.instance.Show();
                Cyvotor_ComponentSingletonObject<UI_GameUI>.instance.Hide();
                Cyvotor_ComponentSingletonObject<UI_GameOverUI>.instance.Hide();
                Cyvotor_ComponentSingletonObject<UI_HighScoreUI>.instance.Hide();
                break;
            case Run_GameManger.GameStatus.StartGame:
                Cyvotor_ComponentSingletonObject<UI_StartUI>.instance.Hide();
                Cyvotor_ComponentSingletonObject<UI_GameUI>.instance.Show();
                Cyvotor_ComponentSingletonObject<UI_GameOverUI>.instance.Hide();
                Cyvotor_ComponentSingletonObject<UI_HighScoreUI>.instance.Hide();
                break;
            // HighScore and WaitGameOver change only the panels listed for them; the others keep
            // their current state.
            case Run_GameManger.GameStatus.HighScore:
                Cyvotor_ComponentSingletonObject<UI_GameUI>.instance.Hide();
                Cyvotor_ComponentSingletonObject<UI_HighScoreUI>.instance.Show();
                break;
            case Run_GameManger.GameStatus.WaitGameOver:
                Cyvotor_ComponentSingletonObject<UI_GameUI>.instance.Hide();
                break;
            // The high-score panel's close button requests this status.
            case Run_GameManger.GameStatus.GameOver:
                Cyvotor_ComponentSingletonObject<UI_HighScoreUI>.instance.Hide();
                Cyvotor_ComponentSingletonObject<UI_GameUI>.instance.Hide();
                Cyvotor_ComponentSingletonObject<UI_GameOverUI>.instance.Show();

                break;
        }
    }

    public void HomeButtonEvent()
    {
        // A static field keeps its value across the scene reload, which is how this flag reaches
        // the new scene.
        Run_GameManger.startGame = false;
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void ResetButtonEvent()
    {
        Run_GameManger.startGame = true;
        Application.LoadLevel(Application.loadedLevelName);
    }
}
