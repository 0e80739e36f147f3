// Stand-in for the standard assets' CrossPlatformInputManager: named virtual axes and buttons that
// the host or the on-screen controls set and the scripts read.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> s_Down = new HashSet<string>();

		public static void SetAxis(string name, float value) { s_Axes[name] = value; }
		public static float GetAxis(string name) { return s_Axes.GetValueOrDefault(name); }

		/// <summary>GetButtonDown is true in the first frame after this.</summary>
		public static void SetButtonDown(string name) { s_Down.Add(name); }
		public static void SetButtonUp(string name) { s_Down.Remove(name); }
		public static bool GetButtonDown(string name) { return s_Down.Contains(name); }

		internal static void Release()
		{
			s_Axes.Clear();
			s_Down.Clear();
		}
	}
}
