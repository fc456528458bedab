/*
 * Keeps one ValueTemporary object across scene loads, holding the chosen animal name and a
 * counter.
 */
using UnityEngine;


public class valuetemporary : MonoBehaviour
{
	public string hewan ;
	public  int counting;
	static valuetemporary _instance = null;

	void Start()
	{
	
	}
	
	public static valuetemporary Instance
	{
		get { return _instance; }
	}
	
	void Awake ()
	{
		// A later copy destroys its own GameObject, so the first instance's values persist.
		if(_instance != null && _instance != this)
		{
			Destroy(this.gameObject);
		}
		else
		{
			_instance = this;
		}
		 
		DontDestroyOnLoad(this.gameObject);
	}
}
