using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The box a DialogueZone shows: a panel with an arrow, the text and the button prompt.
/// </summary>
public class DialogueBox : MonoBehaviour
{
	public Image TextPanel;
	public Image TextPanelArrowDown;
	public Text DialogueText;
	public GameObject ButtonA;

	Color _backgroundColor;

	public void ChangeColor(Color backgroundColor, Color textColor)
	{
		_backgroundColor = backgroundColor;
		TextPanel.color = backgroundColor;
		TextPanelArrowDown.color = backgroundColor;
		DialogueText.color = textColor;
	}

	public void ButtonActive(bool state)
	{
		ButtonA.SetActive(state);
	}

	public void HideArrow()
	{
		TextPanelArrowDown.enabled = false;
	}

	public void FadeIn(float duration)
	{
		Fade(duration, _backgroundColor.a);
	}

	public void FadeOut(float duration)
	{
		Fade(duration, 0f);
	}

	// fades the panel and its arrow to the given alpha, keeping their colour
	private void Fade(float duration, float alpha)
	{
		Color color = TextPanel.color;
		color.a = alpha;
		StartCoroutine(CorgiTools.FadeImage(TextPanel, duration, color));
		StartCoroutine(CorgiTools.FadeImage(TextPanelArrowDown, duration, color));
	}
}
