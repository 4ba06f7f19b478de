// Stand-in of Unity's values and services (vectors, PlayerPrefs, Application, WWW, Resources, Input, audio, Debug), written from what src/ calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y) : this(x, y, 0f) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public static class Mathf
	{
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
	}

	public static class Debug
	{
		// Standard error, so that standard output is the screen.
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
	}

	// A file in the persistent data folder, written on each Set.
	public static class PlayerPrefs
	{
		private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		private static Dictionary<string, string> Load()
		{
			var prefs = new Dictionary<string, string>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath))
				{
					int i = line.IndexOf('=');
					if (i > 0) prefs[line.Substring(0, i)] = line.Substring(i + 1);
				}
			return prefs;
		}

		private static void Set(string key, string value)
		{
			Dictionary<string, string> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static string GetString(string key) { return Load().TryGetValue(key, out string v) ? v : ""; }
		public static int GetInt(string key) { return int.TryParse(GetString(key), out int v) ? v : 0; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		// Settings: PERSISTENT_DATA_PATH (default ~/.local/share/fiveclues) and INTERNET_REACHABILITY (a NetworkReachability name).
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "fiveclues");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string streamingAssetsPath => "file://" + Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

		public static NetworkReachability internetReachability =>
			Enum.TryParse(Environment.GetEnvironmentVariable("INTERNET_REACHABILITY"), out NetworkReachability r) ? r : NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) { Console.WriteLine("(open URL) " + url); }
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// Done when constructed: file:// reads the file, http:// goes through HttpClient (which honours http_proxy).
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly string url;

		public bool isDone => true;
		public string error { get; }
		public byte[] bytes { get; } = new byte[0];
		public string text => System.Text.Encoding.UTF8.GetString(bytes);
		public Texture2D texture => new Texture2D { name = url };

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("file://"))
				{
					bytes = File.ReadAllBytes(url.Substring("file://".Length));
					return;
				}
				var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
				HttpResponseMessage response = client.Send(request);
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }

	public enum FontStyle { Normal, Bold }

	public static class Resources
	{
		// Blank art: a placeholder of the asked type, named by its path.
		public static Object Load(string path, Type systemTypeInstance)
		{
			var asset = (Object)Activator.CreateInstance(systemTypeInstance);
			asset.name = path;
			return asset;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode key;
		public static bool GetKeyDown(KeyCode code) { return code != KeyCode.None && code == key; }
	}

	// The speaker's stand-in: a played clip is printed.
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("(sound) " + clip.name); }
	}
}
