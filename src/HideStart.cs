/*
 * Hides its own GameObject on the first frame where Game.gameStarted is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideStart : MonoBehaviour
{
    private void Start()
    {
       
    }

    void Update()
    {
        if (Game.gameStarted)
        {
            gameObject.SetActive(false);
        }
    }
 
}
