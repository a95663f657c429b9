/*
 * Plays a configured clip through the shared audio manager when the GUI_Button on the same object
 * is clicked; other code can also call PlayAudio directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class GUI_ButtonPlaySound : MonoBehaviour
{
    GUI_Button button;
    public AudioClip audioClip;
    // Use this for initialization
    void Start()
    {
        button = GetComponent<GUI_Button>();
        // If there is no GUI_Button, no click listener is added, so only direct PlayAudio calls
        // make a sound.
        if (button != null)
            button.onClick.AddListener(OnClickPlay);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayAudio()
    {
        AudionManger.inter.Play(audioClip, false, false, 0);
    }
    void OnClickPlay()
    {
        PlayAudio();
    }
}
