using UnityEngine;

/// <summary>
/// Drags a puzzle piece with the finger. The pressed state and the name of the piece being dragged
/// are shared, so cekdrop can tell which piece touched a slot and when it was let go.
/// </summary>
public class UIDragObject : MonoBehaviour
{
	public static bool mPressed;
	public static string namaobjectdrag;

	void OnPress (bool pressed)
	{
		// A placed piece has this script disabled and can no longer be picked up.
		if (!enabled) return;
		mPressed = pressed;
		if (pressed) {
			namaobjectdrag = name;
			// A new drag ends the hold that the last right drop put on cekdrop.
			cekdrop.posaktif = false;
		}
	}

	void OnDrag (Vector2 delta)
	{
		if (enabled && mPressed) transform.localPosition += new Vector3(delta.x, delta.y, 0f);
	}
}
