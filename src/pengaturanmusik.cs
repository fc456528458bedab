/*
 * Plays a clip on the required AudioSource, then fades it out. PlayMusic arms a timer that Update
 * advances, and ResetAudio disarms it and restores full volume.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class pengaturanmusik : MonoBehaviour
{
	public AudioClip audioTemplateName ;
	private GameObject valParsingObj;
	
	void Start ()
	{
	
			
	}
	void Update()
	{
		if(startingTimeStopping){
			StartingFadeOut();	
		}
	}
	public void PlayMusic(AudioClip songTitle)
	{
		audioTemplateName = songTitle;
		audio.clip = audioTemplateName;
		audio.Play();
		startingTimeStopping = true;
	}
	
	private bool startingTimeStopping;
	private float timeStopper;
	private float timer;
	void StartingFadeOut()
	{
		// timeStopper grows 0.8 per second and passes 5 after about 6.25 s. Volume then drops 0.4
		// per second, reaching 0 after 2.5 s, when playback stops.
		timeStopper = timeStopper + Time.deltaTime * 0.8f;
		if(timeStopper > 5){
			
			timeStopper = 5;
			
			timer = timer + Time.deltaTime * .4f;
			audio.volume  = 1 - timer;
			if(timer > 1){
				ResetAudio();
				audio.Stop();
			}
		}
	}
	public void ResetAudio()
	{
		startingTimeStopping = false;
		timer = 0;
		timeStopper = 0;
		audio.volume = 1;
	}
}
