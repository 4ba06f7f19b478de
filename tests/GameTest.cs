using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The scene, PlayerPrefs and Localization are static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the Player does, in a fresh persistent data folder.
public abstract class GameTest : IDisposable
{
	private static readonly int port = FreePort();
	private static Process adServer;

	protected readonly StringWriter output = new StringWriter();
	protected readonly StringWriter log = new StringWriter();

	static GameTest()
	{
		// the game reaches its web server through the proxy setting, as in the README's start
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => StopAdServer();
	}

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Environment.SetEnvironmentVariable("INTERNET_REACHABILITY", null);
		FlurryAndroid.fill = true;
		Console.SetOut(output);
		Console.SetError(log);
	}

	public void Dispose()
	{
		Host.Clear();
		FlurryAndroid.videoSpaces.Clear();
	}

	protected static void Start()
	{
		Scene.Build();
		Host.Run(2f);
	}

	protected static void Restart()
	{
		Host.Clear();
		FlurryAndroid.videoSpaces.Clear();
		Start();
	}

	// Starts the game and opens stage `stage` at `level`, as the stage chooser does.
	protected static void OpenLevel(int stage, int level)
	{
		Start();
		MyDatabaseManager.SaveLastPlayLevelToDB(1, stage, level);
		Tap("PlayButton", (5000 + stage).ToString());
	}

	// Saves a level of category 1 as solved, or its stage when level is 0, through MyQuestionManager.
	protected static void SaveSolved(int stage, int level)
	{
		MyQuestionManager question = new GameObject("SolvedLevel").AddComponent<MyQuestionManager>();
		question.category = 1;
		question.stage = stage;
		question.level = level;
		if (level > 0) question.SaveNewSolvedLevelToDB();
		else question.SaveNewSolvedStageToDB();
	}

	protected static void Tap(params string[] names)
	{
		foreach (string name in names)
		{
			Assert.True(Display.Tap(name), "nothing to tap: " + name);
			Host.Run(2f);
		}
	}

	protected static string Screen => Display.Print();
	protected static int Coins => MyPlayerPrefsManager.loadCoin();
	protected static bool IsOpen(string screen) => GameObject.Find("/UI Root/Camera/" + screen) != null;
	protected static MyQuestionManager Question => Play.GetComponent<MyQuestionManager>();
	protected static MyPlayScreenManager Play => GameObject.Find("/UI Root/Camera").transform.Find("PlayScreen").GetComponent<MyPlayScreenManager>();

	// Taps the tiles of the answer (or of `answer`, when given) into the empty slots.
	protected static void TapAnswer(string answer = null)
	{
		MyQuestionManager question = Question;
		foreach (char letter in (answer ?? question.answerInString).Replace(" ", ""))
		{
			int option = Enumerable.Range(0, question.optionsLength).First(i => question.options_texts[i] == letter.ToString() && question.options_states[i] == MyOptionStatesEnum.NONSELECTED);
			Tap((2000 + option).ToString());
		}
	}

	protected static void StartAdServer()
	{
		if (adServer != null && !adServer.HasExited) return;
		adServer = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "AdServer.dll") + " --urls http://127.0.0.1:" + port) { RedirectStandardOutput = true });
		for (int i = 0; i < 100; i++)
		{
			try
			{
				using (new TcpClient("127.0.0.1", port)) return;
			}
			catch (SocketException)
			{
				System.Threading.Thread.Sleep(100);
			}
		}
	}

	protected static void StopAdServer()
	{
		if (adServer == null) return;
		adServer.Kill();
		adServer.WaitForExit();
		adServer = null;
	}

	// The tile lies on the slot.
	protected static void AssertOn(string tile, string slot)
	{
		Assert.Equal(GameObject.Find(slot).transform.position.ToString(), GameObject.Find(tile).transform.position.ToString());
	}

	private static int FreePort()
	{
		var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
		listener.Start();
		int free = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return free;
	}
}
