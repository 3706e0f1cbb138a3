/*
 * Stores the tilt-or-stick control choice in PlayerPrefs as a bool string and mirrors it in static
 * flags kept opposite each other. Start loads it, defaulting to false, shows it on the toggles in
 * scene 0, then saves it back through UseTilt, the path the two button handlers also take.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour {

    public Toggle tiltToggle;
    public Toggle stickToggle;

    public static Settings instance = null;
    private static bool tiltUsing;
    public static bool TiltUsing {
        get {
            return tiltUsing;
        }
        set {
            // Setting tilt always sets stick to the opposite value, so exactly one is on.
            tiltUsing = value;
            stickUsing = !value;
        }
    }
    static bool stickUsing;

    void Start () {
        if (instance == null) {
            instance = this;
        } else {
            Destroy(gameObject);
        }
        if (!PlayerPrefs.HasKey("useTilt"))
            PlayerPrefs.SetString("useTilt", "false");
        tiltUsing = bool.Parse(PlayerPrefs.GetString("useTilt"));
        bool useTilt = tiltUsing;

        if (Application.loadedLevel == 0) {
            tiltToggle.isOn = tiltUsing;
            stickToggle.isOn = !tiltUsing;
        }
        UseTilt(useTilt);
    }

    public void UseTilt(bool useTilt) {
        PlayerPrefs.SetString("useTilt", useTilt.ToString());
        TiltUsing = useTilt;
    }
    
    public void SetTiltControl() {
        Debug.Log("UseTilt");
        UseTilt(true);
    }

    public void SetStickControl() {
        Debug.Log("UseStick");
        UseTilt(false);
    }

    void OnGUI () {
    }
}
