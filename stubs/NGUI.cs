// Stand-ins for the two NGUI widgets that the scripts read: a sprite's name and a label's text.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}
