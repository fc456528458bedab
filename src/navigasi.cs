/*
 * Handles navigation buttons by object name: "Back" loads Main after one second and "Exit" quits.
 */
using UnityEngine;
using System.Collections;

public class navigasi : MonoBehaviour
{

	public GameObject target;
	public float speed = 0;
	void Start ()
	{
		target = GameObject.Find("Plane");
	}
	void Update()
	{
		
	}
	
	void OnClick(){

		if(transform.name == "Back") {
			StartCoroutine(Scene("Main"));
		}else if(transform.name == "Exit") {
			Application.Quit();
		}else if(transform.name == "test") {
			
		}
	}
	public void loop() {
		
		// Each call moves Plane toward its local -z at one unit per second.
		target.transform.Translate(new Vector3(0,0,-1) * Time.deltaTime);
	}
	public void stop() {
		
		// A zero vector, so this call leaves Plane where it is.
		target.transform.Translate(new Vector3(0,0,0) * Time.deltaTime);
	}
	IEnumerator Scene(string des) {
		yield return new WaitForSeconds(1);
		Application.LoadLevel(des);
	}
}
