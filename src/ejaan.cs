/*
 * Plays a clip named after this label's text when the object named "Ejaan" is clicked, routing it
 * through the pengaturanmusik component on MusicManager.
 */
using UnityEngine;


public class ejaan : MonoBehaviour
{	  
	AudioClip ejaan_clip;
	GameObject MusicManager;
	
	void Start ()
	{
		MusicManager = GameObject.Find("MusicManager");
		// The clip path is built once at Start, so later label edits don't change it; a missing
		// resource leaves ejaan_clip null.
		ejaan_clip =  Resources.Load("music/baca/" + transform.GetComponent<UILabel>().text, typeof(AudioClip)) as AudioClip;
	}
	void Update()
	{
		
	}
	void OnClick(){
		if(transform.name == "Ejaan"){
			Debug.Log(transform.GetComponent<UILabel>().text);
			MusicManager.GetComponent<pengaturanmusik>().ResetAudio();
			MusicManager.GetComponent<pengaturanmusik>().PlayMusic(ejaan_clip);			
		}
	}
}
