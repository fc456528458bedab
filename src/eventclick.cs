/*
 * Turns a clicked animal picture into a scene change. Start renames the GambarBinatang object to
 * its sprite name. OnClick stores that name in ValueTemporary and plays the matching clip from
 * Music/. A coroutine then loads the scene of that same name.
 */
using UnityEngine;
using System.Collections;
using AnimationOrTween;

public class eventclick : MonoBehaviour
{
	public GameObject GambarBinatang;
	public GameObject pengaturanmusik;
	private GameObject valTemp;
	public AudioClip templateClip;
	public Transform objtransform;
	public string namabinatang;
	
	void Start ()
	{
		// Every object finds valTemp, which the inspector cannot set; only the "GambarBinatang" object fills the public fields here.
		valTemp = GameObject.Find("ValueTemporary");
		if(transform.name == "GambarBinatang"){
			objtransform = transform;
			namabinatang = objtransform.GetComponent<UISprite>().spriteName;

			GambarBinatang = GameObject.Find("GambarBinatang");

			pengaturanmusik = GameObject.Find("Pengaturan Musik");

			objtransform.gameObject.name = namabinatang;
		}else{
			Debug.Log(transform);
		}
	}
	void OnClick(){		
		valTemp.GetComponent<valuetemporary>().hewan = namabinatang;
		templateClip = Resources.Load("Music/" + namabinatang, typeof(AudioClip)) as AudioClip;
		pengaturanmusik.GetComponent<pengaturanmusik>().ResetAudio();
		pengaturanmusik.GetComponent<pengaturanmusik>().PlayMusic(templateClip);
		
		// The one-second wait lets the clip start before the scene is replaced.
		StartCoroutine(Scene(namabinatang));
	}
	IEnumerator Scene(string des) {
		yield return new WaitForSeconds(1);
		// ValueTemporary survives scene loads, so counting starts at zero in the next scene.
		valTemp.GetComponent<valuetemporary>().counting = 0;
		Application.LoadLevel(des);
	}
}
