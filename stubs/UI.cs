// Stand-in for the engine's UI and events (UnityEngine.UI: Graphic, Text, Image, Selectable,
// Button, Slider, Toggle, Scrollbar; UnityEngine.Events: UnityAction, UnityEvent). Nothing is
// drawn; each keeps its values, and a button's onClick calls its listeners.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> m_Listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { m_Listeners.Add(call); }
		public void Invoke() { foreach (UnityAction call in m_Listeners.ToArray()) call(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public Material material;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	/// <summary>value is kept within minValue..maxValue.</summary>
	public class Slider : Selectable
	{
		[SerializeField] float m_MinValue, m_MaxValue = 1f, m_Value;

		public float minValue { get { return m_MinValue; } set { m_MinValue = value; this.value = m_Value; } }
		public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; this.value = m_Value; } }
		public float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, m_MinValue, m_MaxValue); } }
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}

	public class Scrollbar : Selectable
	{
		float m_Value;

		public float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
	}
}
