/*
 * Builds a shop panel with one upgrade row per prop from the game object manager, then hides
 * itself until it is shown. Start creates the rows once by cloning a template item and skips props
 * whose type is Null. Each Show refreshes every row and stores an optional callback, which Hide
 * calls when the panel closes. The gold label is rewritten every frame from saved player data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_BoostsUI : Cyvotor_ComponentSingletonObject<UI_BoostsUI>
{
    /// <summary>
    /// Show sets this on every opening; Show() with no argument sets it to null, so a later Hide
    /// calls nothing.
    /// </summary>
    public CloseEvent closeEvent;
    public delegate void CloseEvent();
    public Run_GameObjectManger gameObjectManger;
    public UI_BoostsUI_ItemUI boostsUIItemUI;
    public Transform boostsUIItemUIRoot;
	public Text goldText;
    List<UI_BoostsUI_ItemUI> boostsUIItemUIList = new List<UI_BoostsUI_ItemUI>();
    public GUI_Button closeButton;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < gameObjectManger.getProps.Count; i++)
        {
            Run_Props tempProps = gameObjectManger.getProps[i];

            if (tempProps.propsType != Run_PropsType.Null)
            {
                GameObject tempBoostsUIItemUIGo = Instantiate(boostsUIItemUI.gameObject, boostsUIItemUIRoot);
                UI_BoostsUI_ItemUI tempBoostsUIItemUI = tempBoostsUIItemUIGo.GetComponent<UI_BoostsUI_ItemUI>();
                // Scale is forced back to one after the clone is parented under
                // boostsUIItemUIRoot.
                tempBoostsUIItemUIGo.transform.localScale = Vector3.one;
                boostsUIItemUIList.Add(tempBoostsUIItemUI);
                tempBoostsUIItemUI.SetProps(tempProps);
            }
        }
        closeButton.SetNewListener(closeButton_OnClick);
        // closeEvent is still null here, so no callback fires during startup.
        Hide();
    }

    void closeButton_OnClick(GameObject go)
    {
        Hide();
    }
    // Update is called once per frame
    void Update()
    {
		goldText.text = PlayerDataManger.inter.gold.ToString ();
    }

    public void Show()
    {
        Show(null);
    }

    public void Show(CloseEvent cEvent)
    {
        base.Show();
        for (int i = 0; i < boostsUIItemUIList.Count; i++)
        {
            boostsUIItemUIList[i].UpdateUI();
        }
        closeEvent = cEvent;
    }

    public override void Hide()
    {
        base.Hide();
        // The callback is not cleared after it runs, so every Hide until the next Show calls it
        // again.
        if (closeEvent != null)
            closeEvent();
    }
}
