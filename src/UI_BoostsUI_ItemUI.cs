/*
 * Shows one upgradeable prop as a shop row: its icon, its name, level pips coloured by the current
 * level, and the next upgrade price. The buy button spends player gold to level the prop up.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_BoostsUI_ItemUI : MonoBehaviour
{
    Run_Props thisProp;
    public Image propIcon;
    public Text propName;
    public Image[] propLevel;
    public Text priceText;
    public GUI_Button buyButton;
    // Use this for initialization
    void Start()
    {
        buyButton.SetNewListener(BuyButton_OnClick);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetProps(Run_Props props)
    {

        thisProp = props;
        // Load is called once here, before the first UpdateUI reads the prop.
        thisProp.Load();
        UpdateUI();
    }

    public void UpdateUI()
    {
        propIcon.sprite = thisProp.propsIcon;
        propName.text = thisProp.propsName;
        for (int i = 0; i < propLevel.Length; i++)
        {
            // Pips whose index is below the level turn yellow; for example, level 2 with five pips
            // gives two yellow and three grey.
            if (i < thisProp.propsLevel)
                propLevel[i].color = Color.yellow;
            else
                propLevel[i].color = Color.grey;
        }
        priceText.text = thisProp.LevelUpPriceString();
    }

    void BuyButton_OnClick(GameObject go)
    {
        if (PlayerDataManger.inter.gold >= thisProp.LevelUpPrice())
        {
            // The price is read before LevelUp, so the player pays the upgrade cost of the current
            // level.
            PlayerDataManger.inter.gold -= thisProp.LevelUpPrice();
            thisProp.LevelUp();
            AudionManger.inter.Play("building_part_collected");
        }
		// This refresh also runs when gold is too low and nothing was spent.
		UpdateUI ();
    }
}
