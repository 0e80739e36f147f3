using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Runs the HUD, the pause screen, the level-complete panel and scene changes through the
/// GameManager.
/// </summary>
public class GUIManager : MonoBehaviour {

	//public variables
	public RectTransform HUD; //the bullet count and points image and text holder
	public GameObject PauseScreen; // the screen that replaces the pause button when its clicked
	public GameObject Buttons; // panel containing the 3 attack buttons
	public RectTransform BasicControls; // the panel containing all 3 image buttons
	public RectTransform PowerChooser;
	public RectTransform NextPanel;
	public Text NextScore;
	public Text NextBullets;
	public Text NextBomb;
	public Text PointsText; //points display text
	public Text BombsText; //bombs display text
	public Text BulletsText;
	public Image Fader; //a gameobject designed to fade the scree out
	//private
	private Vector3 BasicControlsOriginalPos; //the vector 3 for the original position of the BasicControls so we can return there
	private Vector3 PowerChoosersOriginalPos;
	private Vector3 HUDOrignalPos;
	//public 
	public GameManager GM;//a reference to the gamemanager so we can access its functions and variables.

	//--------functions--------
	// Use this for initialization
	public void Start () {
		//be sure we have a reference to the gamemanager
		if(GM == null)
		{
			GM = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>(); //find gamemanager in the scene and store a reference to it.
		}

		// Fades the Fader image to transparent over one second, revealing the level.
		FaderOn(false, 1f); //start the fade false so we can see the game beginning to start
		//set all original positions
		BasicControlsOriginalPos = BasicControls.anchoredPosition3D;
		PowerChoosersOriginalPos = PowerChooser.anchoredPosition3D;
		HUDOrignalPos = HUD.anchoredPosition3D;
		MoveInGUI();
		RefreshPoints(); //refresh points display
		RefreshBullets(); //refresh bullets display
		RefreshBombs();
		PauseScreen.SetActive(false);
		NextPanel.gameObject.SetActive(false);
		// Shrinks NextPanel to zero scale almost at once, so NextMenu can grow it from nothing.
		LeanTween.scale(NextPanel, Vector3.zero, 0.001f);
	}
	
	// Update is called once per frame
	private void Update () {
		
		
		//be sure we have a reference to the gamemanager
		if(GM == null)
		{
			GM = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>(); //find gamemanager in the scene and store a reference to it.
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Time.timeScale = 1f;
			Application.LoadLevel("LevelSelection");
		}
	}

	// sets the active state of the HUD and of the points display.
	public void SetHUDActive(bool state)
	{
		HUD.gameObject.SetActive(state);
		PointsText.enabled = state;
        
	}

    //sets the mobile control buttons active, enabling input from the interface instead staying static.
	public void SetMobileControlsActive(bool state)
	{
		Buttons.SetActive(state);
	}

    //we call a function to move the GUI in and out of sight and to enable the pause menu.
	public void SetPause() 
	{
		MoveoutGUI();//disable the current interface and slide it offscreen to do this
		// The 0.3 s delay matches the slide-out tweens, so they finish before GM.Pause runs.
		Invoke("PauseOnDelay", 0.3f);
	}

	// we pause the game
	private void PauseOnDelay()
	{
		
		GM.Pause();
	}
//we resume the game from the pause menu's resume button by activating all game buttons and deleting the pause menus etc.
	public void ResumeGame()
	{
		PauseScreen.SetActive(false);
		GM.Resume();
		MoveInGUI();
		
	}

    //refresh functions update the text for bullets and points in the game or in the pausescreen too.
    public void RefreshPoints()
	{
		// Pads to six digits, so 42 shows as "000042". Numbers with more digits show in full.
		PointsText.text = GM.Points.ToString("000000");//refresh the points display to show new points added or taken away

	}

	public void RefreshBullets()
	{
		BulletsText.text =GM.Bullets.ToString();
	}
	public void RefreshBombs()
	{
		BombsText.text = GM.Bombs.ToString();
	}

	/// <summary>
	/// true fades to opaque black, false to transparent. Fader is made active in both cases.
	/// </summary>
	public void FaderOn (bool state, float duration)
	{
		Fader.gameObject.SetActive(true);
		if(state==true)
			StartCoroutine(CorgiTools.FadeImage(Fader, duration, Color.black));
		else
			StartCoroutine(CorgiTools.FadeImage(Fader, duration, Color.clear));
		
	}
	//Move the GUI in by putting it to start positions and moving it back to its original position

	private void MoveInGUI()
	{
		// Pushes the panels off screen first (controls down, power chooser right, HUD up), then
		// tweens them back over 0.5 s.
		BasicControls.anchoredPosition3D =BasicControls.anchoredPosition3D + new Vector3(BasicControlsOriginalPos.x, -Screen.height, BasicControlsOriginalPos.z);
		PowerChooser.anchoredPosition3D =PowerChooser.anchoredPosition3D + new Vector3(Screen.width, PowerChoosersOriginalPos.y, PowerChoosersOriginalPos.z);
		HUD.anchoredPosition3D = HUD.anchoredPosition3D + new Vector3(HUDOrignalPos.x, Screen.height,HUDOrignalPos.z);
		LeanTween.move(BasicControls, BasicControlsOriginalPos, 0.5f).setEase(LeanTweenType.easeInOutExpo);
		LeanTween.move(PowerChooser,PowerChoosersOriginalPos, 0.5f).setEase(LeanTweenType.easeInOutExpo);
		LeanTween.move(HUD, HUDOrignalPos, 0.5f).setEase(LeanTweenType.easeInOutExpo);
	}
//move the gui out by putting it off screen and moving it away to make room for the pause screen.
	private void MoveoutGUI()
	{
		// The targets are off-screen positions based on the screen size. With Screen.height 1080
		// the controls go to y -1080 and the HUD to y 1080.
		LeanTween.move(BasicControls,new Vector3(BasicControlsOriginalPos.x, -Screen.height, BasicControlsOriginalPos.z), 0.3f).setEase(LeanTweenType.easeInOutExpo);
		LeanTween.move(PowerChooser,new Vector3(Screen.width, PowerChoosersOriginalPos.y, PowerChoosersOriginalPos.z), 0.3f).setEase(LeanTweenType.easeInOutExpo);
		LeanTween.move(HUD,new Vector3(HUDOrignalPos.x, Screen.height, HUDOrignalPos.z), 0.3f).setEase(LeanTweenType.easeInOutExpo);
		PauseScreen.SetActive(true); 
		PauseScreen.GetComponent<RectTransform>().localScale = Vector3.zero;
		LeanTween.scale(PauseScreen.GetComponent<RectTransform>(),Vector3.one, 0.3f).setEase(LeanTweenType.easeInOutExpo);
	}




	public void OnRestart()
	{
		// timeScale carries over between scenes, so it is set back to 1 before loading.
		Time.timeScale = 1f;

		Application.LoadLevel(Application.loadedLevelName);
	}

	public void OnMainMenu()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("MainMenu");
	}
	public void NextMenu()
	{
		NextPanel.gameObject.SetActive(true);
		// Grows the panel from the zero scale set in Start over one second.
		LeanTween.scale(NextPanel, Vector3.one, 1f).setEase(LeanTweenType.easeInOutExpo);
		NextScore.text = "Score : " + GM.Points;
		NextBullets.text = "Bullets : " + GM.Bullets;
		NextBomb.text = "Launchers : " + GM.Bombs;
	}
	public void NextButton()
	{
		Application.LoadLevel("LevelSelection");
	}

	public void AdFree()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.gameadfree&hl=en");
	}
}
