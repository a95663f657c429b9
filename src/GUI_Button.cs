using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button with one handler set through SetNewListener, which gets the button's object.
/// </summary>
public class GUI_Button : Button
{
    public delegate void ClickEvent(GameObject go);
    ClickEvent clickEvent;

    /// <summary>
    /// Replaces the handler set before through this method; listeners added to onClick directly stay.
    /// </summary>
    public void SetNewListener(ClickEvent newClickEvent)
    {
        if (clickEvent == null)
            onClick.AddListener(OnClick);
        clickEvent = newClickEvent;
    }

    void OnClick()
    {
        clickEvent(gameObject);
    }

    public void SetText(string text)
    {
        GetComponentInChildren<Text>().text = text;
    }
}
