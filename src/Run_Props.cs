using UnityEngine;

/// <summary>
/// An object on the track. A power-up's level, bought in the shop and saved per type, sets its
/// price and its effect time.
/// </summary>
public class Run_Props : MonoBehaviour
{
    /// <summary>The shop's level pips.</summary>
    public const int maxLevel = 5;
    public Run_PropsType propsType;
    public Sprite propsIcon;
    public string propsName;
    public int propsLevel;

    public float effectTime { get { return 5 + 2 * propsLevel; } }

    public void Load()
    {
        propsLevel = PlayerPrefs.GetInt("PropsLevel" + propsType);
    }

    public void LevelUp()
    {
        if (propsLevel < maxLevel)
            PlayerPrefs.SetInt("PropsLevel" + propsType, ++propsLevel);
    }

    /// <summary>
    /// At the top level no gold covers the price, so buying is not possible.
    /// </summary>
    public int LevelUpPrice()
    {
        return propsLevel < maxLevel ? 10 * (propsLevel + 1) : int.MaxValue;
    }

    public string LevelUpPriceString()
    {
        return propsLevel < maxLevel ? LevelUpPrice().ToString() : "MAX";
    }
}
