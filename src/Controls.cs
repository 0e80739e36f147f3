/*
 * Keeps one of three attack buttons shown, matching the player's active attack. Start resets
 * everything to the sword. ChangeAttack takes "Sword", "Gun" or "Bomb". If that attack is already
 * active, it replays a pop-in tween. Otherwise it sets the attack, swaps the visible button
 * through ToggleButton and has the player change its animation. CurrentActive reads the showing
 * button from the active flags, so it relies on one button being active at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Controls : MonoBehaviour {

	public PlayerAttack player;
	public GameObject SwordButton;
	public GameObject GunButton;
	public GameObject BombButton;

	static Dictionary<string, int> Destinations;


	void Start ()
	{

		if (player == null)
		{
			// Falls back to the object tagged "Hero" when no player is assigned in the Inspector.
			player = GameObject.FindGameObjectWithTag ("Hero").GetComponent<PlayerAttack> ();
		}
		// Forcing Sword here makes the attack and the single visible button agree from the start.
		player.activeAttack = PlayerAttack.ActiveAttack.Sword;
		SwordButton.SetActive (true);
		GunButton.SetActive (false);
		BombButton.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}

	public void ChangeAttack(string s)
	{
		switch (s)
		{
		case "Sword":
			// Picking the attack that is already active changes no state; it only replays the 0.5
			// s scale pop from zero.
			if (player.activeAttack == PlayerAttack.ActiveAttack.Sword) 
			{
				SwordButton.GetComponent<RectTransform>().localScale = Vector3.zero;
				LeanTween.scale(SwordButton.GetComponent<RectTransform>(), Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
			} 
			else 
			{
				player.activeAttack = PlayerAttack.ActiveAttack.Sword; 
				// The button being replaced is read from the UI, and the third button is also
				// switched off, so only the new button is left showing.
				if (CurrentActive () == GunButton) 
				{
					ToggleButton (GunButton,SwordButton);
					BombButton.SetActive (false);
				}  
				else
				{
					ToggleButton (BombButton,SwordButton);
					GunButton.SetActive (false);
				}

				player.ChangePlayerAnim ();
			}
		
			break;

		case "Gun":
			if (player.activeAttack == PlayerAttack.ActiveAttack.Gun) 
			{
				GunButton.GetComponent<RectTransform>().localScale = Vector3.zero;
				LeanTween.scale(GunButton.GetComponent<RectTransform>(), Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
			} 
			else 
			{
				player.activeAttack = PlayerAttack.ActiveAttack.Gun; 
				if (CurrentActive () == SwordButton)
				{
					ToggleButton (SwordButton,GunButton);
					BombButton.SetActive (false);
				}  
				else 
				{
					ToggleButton (BombButton,GunButton);
					SwordButton.SetActive (false);
				}

				player.ChangePlayerAnim ();
			}
			break;

		case "Bomb":
			if (player.activeAttack == PlayerAttack.ActiveAttack.Bomb) 
			{
				BombButton.GetComponent<RectTransform>().localScale = Vector3.zero;
				LeanTween.scale(BombButton.GetComponent<RectTransform>(), Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
			} 
			else 
			{
				player.activeAttack = PlayerAttack.ActiveAttack.Bomb;
				if (CurrentActive () == SwordButton) 
				{
					ToggleButton (SwordButton,BombButton);
					GunButton.SetActive (false);
				}  
				else 
				{
					ToggleButton (GunButton,BombButton);
					SwordButton.SetActive (false);
				}

				player.ChangePlayerAnim ();
			}
			break;

		default:
			break;
		}
	}

	private void ToggleButton (GameObject obj1, GameObject obj2)
	{
		obj1.SetActive (false);
		obj2.SetActive (true);
		
		obj2.GetComponent<RectTransform>().localScale = Vector3.zero;
		LeanTween.scale(obj2.GetComponent<RectTransform>(), Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBack);
	}

	/// <summary>
	/// Checks Gun, then Bomb, and otherwise reports Sword, so with no button active the sword
	/// button counts as current.
	/// </summary>
	private GameObject CurrentActive ()
	{
		if (GunButton.activeSelf) return GunButton;
		else if (BombButton.activeSelf) return BombButton;
		else return SwordButton;
	}
}
