// Stand-in for NGUI's UISprite, which no registry serves: only the members that src/ calls.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public int width, height;
}
