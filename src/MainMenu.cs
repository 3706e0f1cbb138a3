/*
 * Runs the main menu: it shows a loading message, then reveals the menu items, and handles
 * settings, scene start, quitting and store links. The static loadingAdsCheck outlives scene
 * reloads, so only the first menu visit waits adsLoadingDelay seconds in Update; later visits show
 * the menu at once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

    public GameObject loadingText;
    public GameObject[] menuStuff;
    public GameObject settingsPanel;
    public GameObject settingsButton;

    public float adsLoadingDelay = 3f;

    static bool loadingAdsCheck = false;
    // Use this for initialization
    void Start () {
        if (loadingAdsCheck)
        {
            loadingText.SetActive(false);
            foreach (var obj in menuStuff)
            {
                obj.SetActive(true);
            }
            loadingAdsCheck = true;
        }
       
        settingsPanel.SetActive(false);

    }
    public void OnSettings()
    {
       
        // The menu items take the opposite of the panel's new state, so opening settings hides
        // them and closing it restores them.
        settingsPanel.SetActive(!settingsPanel.activeInHierarchy);
        foreach (var obj in menuStuff)
        {
            obj.SetActive(!settingsPanel.activeInHierarchy);
        }
    }

    // Update is called once per frame
    void Update () {
        if (!loadingAdsCheck)
        {
            adsLoadingDelay -= Time.deltaTime;
            if (adsLoadingDelay < 0)
            {
                loadingText.SetActive(false);
                foreach (var obj in menuStuff)
                {
                    obj.SetActive(true);
                }
                loadingAdsCheck = true;
            }
        }
     
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void OnStart()
    {
       loadingText.SetActive(true);
        foreach (var obj in menuStuff)
        {
            obj.SetActive(false);
        }
        // Loads the scene at build index 1; the loading text stays visible until that scene
        // replaces this one.
        Application.LoadLevel(1);
    }
    public void MoreGames()
    {
        Application.OpenURL("market://search?q=pub:BelneNor");
    }

    public void OnRateUs()
    {
        GoToStoreOnRateUs();
    }

    public void GoToStoreOnRateUs()
    {
        Application.OpenURL("market://details?id=com.BelneNor.FlightMadnessSchoolSimulator");
    }

}
