// Stand-in for Unity UI's Toggle, which comes with the engine: only the member that src/ calls.
namespace UnityEngine.UI {

	public class Toggle : MonoBehaviour {
		public bool isOn;
	}
}
