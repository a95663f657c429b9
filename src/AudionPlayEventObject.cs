/*
 * Plays sound for a scene object, either on its own AudioSource or as a clip through the shared
 * audio manager, and skips the sound when the manager's sound-off flag is set.
 */
using UnityEngine;

public class AudionPlayEventObject : MonoBehaviour {

	AudioSource audioSource;
	// Use this for initialization
	void Awake () {
		audioSource=GetComponent<AudioSource>();
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
	public void PlayAudio()
	{
		if(!AudionManger.soundOff)
		if(audioSource!=null)
		audioSource.Play();
		// The camera shake runs even when sound is off, but only while the player is within 45
		// units of this object.
		if(Vector3.Distance(transform.position,Cyvotor_ComponentSingletonObject<Run_GameManger>.instance.player.transform.position)<45)
		Cyvotor_ComponentSingletonObject<Run_Camera>.instance.Shake();
	}
	public void PlayAudio(AudioClip clip)
	{
		if(!AudionManger.soundOff)
		AudionManger.inter.Play(clip,false,false,0);
	}
}
