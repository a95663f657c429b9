using System;
using UnityEngine;

/// <summary>
/// Runs the game's status: the run, its score by distance, and its end when the runner crashes.
/// </summary>
public class Run_GameManger : Cyvotor_ComponentSingletonObject<Run_GameManger>
{
    public enum GameStatus { Wait, StartGame, HighScore, WaitGameOver, GameOver }

    public class GamingData
    {
        public float distance;
        public int gold;

        public int getScore { get { return (int)distance; } }
        public int getGold { get { return gold; } }
    }

    /// <summary>
    /// Static, so it survives the scene reload: when set, the scene goes straight into a run.
    /// </summary>
    public static bool startGame;
    public event Action<GameStatus> onGameStatusChange;
    public Run_Player player;
    public float speed = 10;
    public float gameOverDelay = 1.5f;
    GameStatus gameStatus;
    bool statusSent;
    GamingData gamingData = new GamingData();

    public GameStatus getGameStatus { get { return gameStatus; } }
    public Run_Player getPlayer { get { return player; } }
    public GamingData getGamingData { get { return gamingData; } }

    void Update()
    {
        // The first status goes out in the first frame, once every Start has subscribed.
        if (!statusSent)
        {
            statusSent = true;
            if (startGame)
                StartGame();
            else
                SetGameStatus(GameStatus.Wait);
        }
        if (gameStatus == GameStatus.StartGame)
            gamingData.distance += speed * Time.deltaTime;
    }

    public void SetGameStatus(GameStatus status)
    {
        gameStatus = status;
        if (onGameStatusChange != null)
            onGameStatusChange(status);
    }

    public void StartGame()
    {
        SetGameStatus(GameStatus.StartGame);
    }

    /// <summary>
    /// The runner crashed: the score goes into the ranking and the run's gold into the player's.
    /// </summary>
    public void GameOver()
    {
        bool highScore = gamingData.getScore > PlayerDataManger.inter.GetScoreFromRank(1);
        PlayerDataManger.inter.AddScore(gamingData.getScore);
        PlayerDataManger.inter.gold += gamingData.gold;
        if (highScore)
        {
            SetGameStatus(GameStatus.HighScore);
        }
        else
        {
            SetGameStatus(GameStatus.WaitGameOver);
            Invoke("ShowGameOver", gameOverDelay);
        }
    }

    void ShowGameOver()
    {
        SetGameStatus(GameStatus.GameOver);
    }
}
