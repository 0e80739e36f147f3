using UnityEngine;
using UnityEngine.UI;
public class HealthBar : MonoBehaviour 
{
	public Slider healthSlider;
	public PlatformerCharacter _character  ;
	// Use this for initialization
	void Start () 
	{
		_character = GameObject.FindGameObjectWithTag("Hero").GetComponent<PlatformerCharacter>() ;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if (_character == null)
		{
			return;
		}

		// maxValue is set before value, so the slider does not clamp health to an older maximum.
		healthSlider.maxValue = _character.MaxHealth;
		healthSlider.value = _character.Health;

	}
}
