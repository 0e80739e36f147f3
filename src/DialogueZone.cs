/*
 * Shows the Dialogue lines one at a time in a box placed above a 2D trigger area when the "Hero"
 * character enters it. In button-handled mode, entering marks the character's PlayerStates with
 * this zone, and each StartDialogue call advances one line. Otherwise, entering starts the
 * dialogue, and AutoNextDialogue advances it every MessageDuration seconds. PlayNextDialogue does
 * each step and, after the last line, closes the zone. The zone then either reopens after
 * InactiveTime or is switched off.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider2D))]
public class DialogueZone : MonoBehaviour 
{
	// how far from the top of the box is the dialogue box positioned
	[Header("Dialogue Position")]
	[Space(10)]
	public float DistanceFromTop = 0;
	// the text that will be displayed in the dialogue window
	[Multiline]
	[Space(10)]
	public string[] Dialogue;

	/// <summary>
	/// Created on the first StartDialogue call of a run and destroyed after the last line.
	/// </summary>
	DialogueBox _dialogueBox;
	BoxCollider2D _boxCollider;
	bool _activated = false;
	bool _playing = false;
	/// <summary>
	/// Index of the next line to show; zero also means no line is on screen yet.
	/// </summary>
	int _currentIndex;

	GameObject _buttonA;
	GameObject _character;

	[Header("Dialogue Look")]
	public Color TextBackgroundColor = Color.black;
	public Color TextColor = Color.white;
	public bool ArrowVisible = true;

	[Header("Dialogue Speed (in seconds)")]
	[Space(10)]
	public float FadeDuration = 0.2f;
	public float TransitionTime = 0.2f;

	[Space(10)]
	[Header("Button handled or auto playing ?")]
	public bool ButtonHandled = true;
	public bool CanMoveWhileTalking = true;
	[Header("Only if the dialogue is button handled :")]
	public bool AlwaysShowPrompt = true;

	[Range(1, 100)]
	[Header("Only if the dialogue is not button handled :")]
	public float MessageDuration = 3;
	
	[Space(10)]
	[Header("Activations")]
	public bool ActivableMoreThanOnce = true;
	[Range(1, 100)]
	public float InactiveTime = 2;
	/// <summary>
	/// False during the InactiveTime cooldown, which keeps the prompt from showing on entry.
	/// </summary>
	bool _activable = true;

	void Start ()
	{
		_boxCollider = GetComponent<BoxCollider2D>();
		_currentIndex = 0;
		if (AlwaysShowPrompt)
			ShowPrompt();
	}

	// called by the character when the player hits the A key
	public void StartDialogue()
	{
		if (!_playing)
		{
			print ("Dialogue box");
			// _playing keeps later calls from creating a second box. The box sits centred over the
			// collider, DistanceFromTop above its top edge: bounds centre x 4, max y 2 and offset
			// 0.5 give (4, 2.5).
			GameObject go = (GameObject)Instantiate(Resources.Load("DialogueBox"));
			_dialogueBox = go.GetComponent<DialogueBox>();
			_dialogueBox.transform.position = new Vector2(_boxCollider.bounds.center.x, _boxCollider.bounds.max.y + DistanceFromTop);
			_dialogueBox.ChangeColor(TextBackgroundColor, TextColor);
			_dialogueBox.ButtonActive(ButtonHandled);

			if (!ArrowVisible)
				_dialogueBox.HideArrow();

			_playing=true;
		}
		StartCoroutine(PlayNextDialogue());
	}

	IEnumerator PlayNextDialogue()
	{
		// The first line has nothing to fade out; later lines wait TransitionTime after starting
		// the fade before the text changes.
		if (_currentIndex!=0)
		{
			_dialogueBox.FadeOut(FadeDuration);
			yield return new WaitForSeconds(TransitionTime);
		}

		// With three lines, calls show indices 0, 1 and 2, and the fourth call ends the dialogue;
		// an empty array ends it on the first call.
		if (_currentIndex < Dialogue.Length)
		{
			_dialogueBox.FadeIn(FadeDuration);
			_dialogueBox.DialogueText.text = Dialogue[_currentIndex];
			_currentIndex++;
			// Each shown line schedules the next step, so the auto chain runs until the else
			// branch ends it.
			if (!ButtonHandled)
				StartCoroutine(AutoNextDialogue());
		}
		else
		{
			_currentIndex = 0;
			Destroy(_dialogueBox.gameObject);
			// Disabling the collider stops trigger events while the zone is closed.
			_boxCollider.enabled=false;
			_activated=true;
			// Clears the character's link so further button presses no longer target this zone.
			if (ButtonHandled && _character!=null)
			{
				_character.GetComponent<PlayerStates>().InDialogueZone=false;
				_character.GetComponent<PlayerStates>().CurrentDialogueZone=null;
			}
			if (ActivableMoreThanOnce)
			{
				_activable=false;
				_playing=false;
				StartCoroutine(Reactivate());
			}
			else
			{
				// Deactivating the object also stops its coroutines.
				gameObject.SetActive(false);
			}		
		}
	}
	
	IEnumerator AutoNextDialogue()
	{
		yield return new WaitForSeconds(MessageDuration);
		StartCoroutine(PlayNextDialogue());
	}

	IEnumerator Reactivate()
	{
		yield return new WaitForSeconds(InactiveTime);
		_boxCollider.enabled = true;
		_activable=true;
		if (AlwaysShowPrompt)
			ShowPrompt();
	}


	// handles the display of our prompt (A key to talk)
	private void ShowPrompt()
	{
	}


	IEnumerator HidePrompt()
	{
		yield return new WaitForSeconds(0.3f);
	}


	public void OnTriggerEnter2D(Collider2D collider)
	{

        PlatformerCharacter pc = collider.GetComponent<PlatformerCharacter>();
		if (pc==null)
			return;
		// Only the "Hero" character is handled; it is stored so the exit and end-of-dialogue code
		// can clear its flags.
		if (pc.tag!="Hero")
			return;
		_character=pc.gameObject;
		// if the Dialogue zone is button handled, we say the player can start it an show the prompt
		if (ButtonHandled)
		{
			if (_buttonA==null && _activable && !_playing)
				ShowPrompt();
			_character.GetComponent<PlayerStates>().InDialogueZone=true;
			_character.GetComponent<PlayerStates>().CurrentDialogueZone=this;
		}
		else // if it's not button handled we start the dialogue
		{
			// Prevents re-entry during an auto-playing dialogue from starting a second chain.
			if (!_playing)
				StartDialogue();
		}
	}

	public void OnTriggerExit2D(Collider2D collider)
	{
        PlatformerCharacter pc = collider.GetComponent<PlatformerCharacter>();
		if (pc==null)
			return;
		if (pc.tag!="Hero")
			return;
		// we make the button A disappear if needed
		if (ButtonHandled && _buttonA!=null && !AlwaysShowPrompt)
			StartCoroutine(HidePrompt());

		_character.GetComponent<PlayerStates>().InDialogueZone=false;
		_character.GetComponent<PlayerStates>().CurrentDialogueZone=null;
	}
}
