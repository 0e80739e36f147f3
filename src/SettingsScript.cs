/*
 * Stores the state of two UI toggles in PlayerPrefs as the strings "true" or "false". Start writes
 * "true" for background music only when no value has been saved yet. Each Change method copies its
 * toggle's isOn into its key when called.
 */
using UnityEngine;
using UnityEngine.UI;
public class SettingsScript : MonoBehaviour {

    public Toggle GameSfx;
    public Toggle BackGroundMusic;

	// Use this for initialization
	void Start () {

        if (!PlayerPrefs.HasKey("BackgroundMusic"))
        {
            PlayerPrefs.SetString("BackgroundMusic", "true");
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void ChangeBackGroundMusic()
    {
        if(BackGroundMusic.isOn)
        {
            PlayerPrefs.SetString("BackgroundMusic", "true");
        }
        else
        {
            PlayerPrefs.SetString("BackgroundMusic", "false");
        }
    }
    public void ChangeGameSound()
    {
        if(GameSfx.isOn)
        {
            PlayerPrefs.SetString("GameSfx", "true");
        }
        else{
            PlayerPrefs.SetString("GameSfx", "false");
        }
    }

}
