// Stand-in for the engine's Transform and RectTransform: a plain hierarchy where localPosition is in
// the parent's space (a child's position is parent.TransformPoint(localPosition), so a flipped or
// turned parent mirrors or turns it), with rotation, scale and the UI rectangle kept as values.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		[SerializeField] Vector3 m_LocalPosition;
		[SerializeField] Quaternion m_Rotation = Quaternion.identity;
		[SerializeField] Vector3 m_LocalScale = Vector3.one;
		Transform m_Parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		/// <summary>
		/// Rotation is kept as a world value, so turning a parent does not turn its children,
		/// unlike Unity, where a child's rotation follows its parent's.
		/// </summary>
		public Quaternion rotation { get { return m_Rotation; } set { m_Rotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public int childCount { get { return children.Count; } }

		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set
			{
				if (m_Parent == null) { m_LocalPosition = value; return; }
				Quaternion turn = m_Parent.rotation;
				Vector3 local = new Quaternion(-turn.x, -turn.y, -turn.z, turn.w) * (value - m_Parent.position);
				Vector3 scale = m_Parent.lossyScale;
				m_LocalPosition = new Vector3(
					scale.x == 0 ? m_LocalPosition.x : local.x / scale.x,
					scale.y == 0 ? m_LocalPosition.y : local.y / scale.y,
					scale.z == 0 ? m_LocalPosition.z : local.z / scale.z);
			}
		}

		public Transform parent { get { return m_Parent; } set { SetParent(value); } }

		public void SetParent(Transform parent) { SetParent(parent, true); }

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			if (m_Parent != null) m_Parent.children.Remove(this);
			m_Parent = parent;
			if (parent != null) parent.children.Add(this);
			if (worldPositionStays) position = world;
		}

		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Only an exact direct child name matches; Unity's Find also takes a slash-separated path
		/// through descendants.
		/// </summary>
		public Transform Find(string name) { return children.Find(c => c.name == name); }
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }

		internal void ReplaceWith(Transform other)
		{
			other.m_LocalPosition = m_LocalPosition;
			other.m_Rotation = m_Rotation;
			other.m_LocalScale = m_LocalScale;
			other.m_Parent = m_Parent;
			other.children = children;
			if (m_Parent != null) m_Parent.children[m_Parent.children.IndexOf(this)] = other;
			foreach (Transform child in children) child.m_Parent = other;
			destroyed = true;
		}
	}

	public class RectTransform : Transform
	{
		public enum Axis { Horizontal, Vertical }

		[SerializeField] Vector3 m_AnchoredPosition;
		[SerializeField] Rect m_Rect = new Rect(0, 0, 100, 100);

		/// <summary>
		/// This is kept apart from position here, whereas in Unity setting it moves the transform.
		/// </summary>
		public Vector3 anchoredPosition3D { get { return m_AnchoredPosition; } set { m_AnchoredPosition = value; } }
		public Rect rect { get { return m_Rect; } }

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			if (axis == Axis.Horizontal) m_Rect.width = size; else m_Rect.height = size;
		}
	}
}
