// Stand-in for the Unity engine, not Unity's code: the value types, services and components that the
// game's scripts call, each doing plainly what the scripts need of it. See README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		/// <summary>Turns a toward b through the angle between them, the length going linearly.</summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			float ma = a.magnitude, mb = b.magnitude;
			Vector3 lerp = a + (b - a) * t;
			if (ma == 0 || mb == 0)
				return lerp;
			Vector3 na = a * (1 / ma), nb = b * (1 / mb);
			float dot = Math.Clamp(na.x * nb.x + na.y * nb.y + na.z * nb.z, -1f, 1f);
			Vector3 side = nb - na * dot;
			if (side.magnitude < 1e-6f)
				return lerp;
			double angle = Math.Acos(dot) * t;
			Vector3 dir = na * (float)Math.Cos(angle) + side * (float)(Math.Sin(angle) / side.magnitude);
			return dir * (ma + (mb - ma) * t);
		}
	}

	/// <summary>A rotation kept as Euler angles; only z turns anything here.</summary>
	public struct Quaternion
	{
		Vector3 euler;
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { euler = new Vector3(x, y, z) }; }
		public static Quaternion Euler(Vector3 v) { return new Quaternion { euler = v }; }
		public Vector3 eulerAngles { get { return new Vector3(Deg(euler.x), Deg(euler.y), Deg(euler.z)); } }
		static float Deg(float a) { return ((a % 360) + 360) % 360; }
	}

	public struct Color
	{
		public float a;
		/// <summary>
		/// Unity's Color keeps r, g and b as well, but this stub ignores them and stores only the
		/// alpha.
		/// </summary>
		public Color(float r, float g, float b, float a) { this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		/// <summary>
		/// The stub ignores every argument, while Unity's Rect keeps its position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height) { }
	}

	public static class Mathf
	{
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Clamp01(float v) { return Math.Clamp(v, 0f, 1f); }
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		/// <summary>
		/// When max is not above min this gives min, with no random draw.
		/// </summary>
		public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
	}

	/// <summary>Advanced by the frame loop by a fixed step, not by the wall clock.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogException(Exception e) { Console.WriteLine("exception: " + e); }
	}

	public enum SystemLanguage { English, Russian, Belarusian, Ukrainian }

	public static class Application
	{
		public static event Action quitting;
		internal static void Quit() { if (quitting != null) quitting(); }
		/// <summary>
		/// The stub only prints the address, while Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }

		public static SystemLanguage systemLanguage
		{
			get {
				switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName) {
				case "ru": return SystemLanguage.Russian;
				case "be": return SystemLanguage.Belarusian;
				case "uk": return SystemLanguage.Ukrainian;
				// Unity reports the device's actual language, but here any language besides these
				// three comes back as English.
				default: return SystemLanguage.English;
				}
			}
		}
	}

	/// <summary>Kept in a text file: PlayerPrefs.txt in the working directory, or the path in PLAYERPREFS.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, object> Prefs
		{
			get {
				if (prefs != null)
					return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(Path)) {
					foreach (string line in File.ReadAllLines(Path)) {
						string[] p = line.Split('\t', 3);
						prefs[p[0]] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
					}
				}
				return prefs;
			}
		}

		static T Get<T>(string key, T defaultValue) { return Prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static void SetFloat(string key, float value) { Prefs[key] = value; }
		public static void SetString(string key, string value) { Prefs[key] = value; }

		public static void Save()
		{
			File.WriteAllLines(Path, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		internal static void Unload() { prefs = null; }
	}

	public static class Input
	{
		/// <summary>
		/// Unity's Input.mousePosition can only be read, but here a setter lets the pointer
		/// position be placed directly.
		/// </summary>
		public static Vector3 mousePosition { get; set; }
	}

	public static class Screen
	{
		/// <summary>
		/// The stub gives a fixed 1920, while Unity reports the real height of the screen.
		/// </summary>
		public static int height { get { return 1920; } }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Unity finds the enabled camera tagged MainCamera and can give null, but this stub always
		/// returns the same single camera.
		/// </summary>
		public static Camera main { get; } = new Camera();

		/// <summary>A 2D camera at the origin, one world unit a pixel.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x, position.y, 0); }
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1); }

		/// <summary>Prints the clip it plays; nothing is heard while the listener is muted.</summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			// The volume scale is ignored here, while Unity multiplies the clip's loudness by it.
			if (AudioListener.volume > 0)
				Console.WriteLine("sound: " + clip.name);
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Both trigger calls have empty bodies here, while Unity sets or clears the named trigger
		/// parameter on the animator.
		/// </summary>
		public void SetTrigger(string name) { }
		public void ResetTrigger(string name) { }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public class ParticleSystem : Component
	{
		[NonSerialized] float started = Time.time;

		/// <summary>Alive for its one-second duration after it starts.</summary>
		public bool IsAlive() { return Time.time - started < 1; }
	}

	public class Collider2D : Behaviour
	{
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		/// <summary>
		/// The stub keeps only the texture and ignores the rect and pivot, which Unity uses to cut
		/// and place the sprite.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	/// <summary>An HTTP GET through HttpClient, which honours http_proxy.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		public string error { get; private set; }
		byte[] bytes = new byte[0];

		public WWW(string url) { task = Get(url); }

		async Task Get(string url)
		{
			try {
				HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false);
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
			} catch (Exception e) {
				error = e.Message;
			}
		}

		internal bool Wait() { task.Wait(); return true; }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		/// <summary>Width and height come from the PNG header; other data gives Unity's 8 x 8 error texture.</summary>
		public Texture2D texture
		{
			get {
				if (bytes.Length < 24 || Encoding.ASCII.GetString(bytes, 1, 3) != "PNG")
					return new Texture2D(8, 8);
				return new Texture2D(Int(16), Int(20));
			}
		}

		int Int(int at) { return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3]; }
	}

	public class SerializeField : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}
