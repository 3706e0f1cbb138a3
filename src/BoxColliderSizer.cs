/*
 * After each render, in edit mode too, the BoxCollider is resized to the sprite's width and
 * height.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BoxColliderSizer : MonoBehaviour {
	void OnRenderObject() {
		var sprite = GetComponent<UISprite>();
 
		if (sprite != null) {
			// Depth is fixed at 1.
			GetComponent<BoxCollider>().size = new Vector3(sprite.width, sprite.height, 1f);
		}
	}
}
