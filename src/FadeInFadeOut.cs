using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class FadeInFadeOut : MonoBehaviour {

	public Image Fader;
	public Image PlayerImage;
	public Image EnemyImage;
	public int duration;

	public Text HeroDialogue;

	string heroText = "I will find him....";

	public Text EnemyDialogue;

	string enemyText = "The journey of Revenge....";

	/// <summary>
	/// The fade to clear and the hero line's typing start together and run in parallel.
	/// </summary>
	void Start () {	

		StartCoroutine (CorgiTools.FadeImage (Fader, duration, Color.clear));
		StartCoroutine (ShowHeroText(heroText));

	}


	void ShowEnemy()
	{
		PlayerImage.enabled = false; // hide the player image

		StartCoroutine (ShowEnemyText(enemyText));
	}


	//first Conversation Text
	IEnumerator ShowHeroText (string textString)  {
		// Adds one character every 0.1 s, so a 20-character line takes about 2 s.
		foreach (char letter in textString.ToCharArray()) {  //gets each and every character
			HeroDialogue.text += letter;      //prints it on the screen
			yield return new WaitForSeconds(0.1f);
		}

		// The fade to black starts here, but the dialogue hides at once; ShowEnemy follows one
		// second later.
		StartCoroutine (CorgiTools.FadeImage (Fader, duration, Color.black));

		HeroDialogue.enabled = false;
		Invoke ("ShowEnemy", 1f);
	}


	//second conversation Text
	IEnumerator ShowEnemyText (string textString)  {

		// Clears the fader again so the enemy line shows while it types.
		StartCoroutine (CorgiTools.FadeImage (Fader, duration, Color.clear));

		foreach (char letter in textString.ToCharArray()) {  //gets each and every character
			EnemyDialogue.text += letter;      //prints it on the screen
			yield return new WaitForSeconds(0.1f);
		}
		StartCoroutine (CorgiTools.FadeImage (Fader, duration, Color.black));
		yield return new WaitForSeconds(duration);
		Application.LoadLevel ("MainMenu");
	}


}
