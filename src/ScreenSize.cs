/*
 * Records the live screen size every GUI pass, even in edit mode, beside a fixed 1136x640
 * reference.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScreenSize : MonoBehaviour {

	public Vector2 screenSize;
	public Vector2 iphone5Size;

	void OnGUI () {
		screenSize.Set (Screen.width, Screen.height);
		iphone5Size.Set(1136,640);
	}
}
