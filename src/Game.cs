using UnityEngine;

public class Game : MonoBehaviour {

    // Set at the player's first touch; the start hint goes then.
    public static bool gameStarted = false;

    // Update is called once per frame
    void Update () {
        if (Input.touchCount > 0)
        {
            gameStarted = true;
        }
    }
}
