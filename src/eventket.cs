/*
 * Shows an introductory note only until it is dismissed: Start hides either the note and OK button
 * or the window panel, based on the saved "Swipe" flag.
 */
using UnityEngine;


public class eventket : MonoBehaviour
{

	private GameObject keterangan;
	private GameObject WindowPanel;
	private GameObject OK;
	
	void Start ()
	{
		Debug.Log(PlayerPrefs.GetInt("Swipe"));
		WindowPanel = GameObject.Find("Window Panel");
		keterangan = GameObject.Find("keterangan");
		OK = GameObject.Find("OK");
		// An unset key reads as 0, so a first run shows the note.
		if(PlayerPrefs.GetInt("Swipe") == 1)
		{	
			keterangan.SetActive(false);
			OK.SetActive(false);
		}else{
			WindowPanel.SetActive(false);
		}
	}
	void Update()
	{
		
	}
	void OnClick(){
		keterangan.SetActive(false);
		WindowPanel.SetActive(true);
		OK.SetActive(false);
		PlayerPrefs.SetInt("Swipe",1);
	}
}
