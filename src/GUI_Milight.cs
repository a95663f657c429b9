/*
 * Switches an Image between an open sprite and a closed sprite, resizes it to each sprite's native
 * size, and records which state is showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Milight : MonoBehaviour
{
    public Sprite openSprite;
    public Sprite closeSprite;
    Image image;
    bool isOpen = true;
    // Use this for initialization
    void Awake()
    {
        image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Passing true shows the closed sprite and passing false shows the open one.
    /// </summary>
    public void SetLightOff(bool off)
    {
        if (off)
            Close();
        else
            Open();
    }

    public void Open()
    {
        image.sprite = openSprite;
		// SetNativeSize resizes the rect to match the new sprite, so the two sprites can have
		// different sizes.
		image.SetNativeSize ();
        isOpen = true;
    }

    public void Close()
    {
        image.sprite = closeSprite;
		image.SetNativeSize ();
        isOpen = false;
    }
}
