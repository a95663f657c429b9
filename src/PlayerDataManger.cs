using UnityEngine;

/// <summary>
/// The player's gold and the ranking, highest first, read from and written to PlayerPrefs directly.
/// </summary>
public class PlayerDataManger
{
    public static PlayerDataManger inter = new PlayerDataManger();
    public const int rankCount = 10;

    public int gold
    {
        get { return PlayerPrefs.GetInt("Gold"); }
        set { PlayerPrefs.SetInt("Gold", value); }
    }

    /// <summary>
    /// Rank is 1-based; 0 where there is none.
    /// </summary>
    public int GetScoreFromRank(int rank)
    {
        return PlayerPrefs.GetInt("Rank" + rank);
    }

    /// <summary>
    /// Puts the score in its place; the lower ones move down one rank.
    /// </summary>
    public void AddScore(int score)
    {
        for (int rank = 1; rank <= rankCount; rank++)
        {
            int old = GetScoreFromRank(rank);
            if (score > old)
            {
                PlayerPrefs.SetInt("Rank" + rank, score);
                score = old;
            }
        }
    }
}
