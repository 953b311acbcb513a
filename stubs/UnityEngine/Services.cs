// Stand-in for the Unity engine (not the engine itself): time, input, the application, the
// screen, quality and system settings, PlayerPrefs kept in a file, the log, yields, physics rays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27 }

	public enum SystemLanguage { English, Spanish, Portuguese, Russian, French, German, Italian, Unknown }

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
		/// <summary>
		/// Only button 0 can report a press here; Unity reports each mouse button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouse; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed, writable value here, unlike Unity, where it is the real width of the screen and
		/// cannot be set.
		/// </summary>
		public static int width = 1280;
		public static int sleepTimeout;
	}

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class SystemInfo
	{
		public static bool supportsShadows = true;
	}

	public static class Application
	{
		// This stand-in is never a genuine build.
		public static bool genuine { get { return false; } }
		public static string loadedLevelName { get; internal set; }

		// The language of the machine's locale.
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				while (!c.IsNeutralCulture && c.Parent != c && c.Parent != CultureInfo.InvariantCulture) c = c.Parent;
				return Enum.TryParse(c.EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// Only logs the address here; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void LoadLevel(string name) { Host.LoadAtEndOfFrame(name); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>Kept in an XML file, so the next start reads them. The file's path is a setting.</summary>
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> values;

		public static string FilePath
		{
			get { return path ?? Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.xml"); }
			set { path = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath)
						? XDocument.Load(FilePath).Root.Elements("pref").ToDictionary(e => (string)e.Attribute("key"), e => e.Value)
						: new Dictionary<string, string>();
				return values;
			}
		}

		static string Get(string key) { return Values.TryGetValue(key, out string v) ? v : null; }

		static void Set(string key, string value)
		{
			Values[key] = value;
			new XElement("prefs", values.Select(p => new XElement("pref", new XAttribute("key", p.Key), p.Value))).Save(FilePath);
		}

		/// <summary>
		/// A key saved by SetFloat, such as 1.5, makes int.Parse throw here, unlike Unity, which
		/// returns the default for a key of another type.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0f) { string v = Get(key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		// "R" writes the shortest text that reads back to the same float.
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public class Collider : Component { }

	/// <summary>An axis-aligned box about its object's position, scaled with it.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The nearest active box on a layer in the mask that the ray meets within the distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (GameObject g in Host.Objects())
			{
				if ((layerMask & (1 << g.layer)) == 0) continue;
				foreach (BoxCollider box in g.components.OfType<BoxCollider>())
				{
					// Uses the object's localScale and ignores its rotation, unlike Unity, whose
					// box follows world scale and rotation.
					Vector3 s = g.transform.localScale, c = g.transform.position + box.center;
					Vector3 h = Vector3.Scale(box.size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))) * 0.5f;
					// With near starting at 0, a ray that starts inside a box hits it at distance
					// 0, unlike Unity, which ignores such colliders.
					float near = 0f, far = maxDistance;
					float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { c.x - h.x, c.y - h.y, c.z - h.z }, hi = { c.x + h.x, c.y + h.y, c.z + h.z };
					for (int i = 0; i < 3 && near <= far; i++)
					{
						if (Math.Abs(dir[i]) < 1e-7f) { if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1; continue; }
						float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
					if (near <= far && near < hitInfo.distance) hitInfo = new RaycastHit { transform = g.transform, distance = near };
				}
			}
			return hitInfo.transform != null;
		}
	}
}
