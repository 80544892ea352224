using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game for the whole test run, as on a device: the example's scenes, booted once, with the
/// ads config stand-in on 127.0.0.1 serving a file that the tests may rewrite.
/// </summary>
static class Play
{
	public static readonly string mediatorFile = Path.GetTempFileName();
	public static readonly string levelAfter1s, levelAfter3s;

	static Play()
	{
		File.WriteAllText(mediatorFile, "admob=3;chartboost=1");
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		string root = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(root, "stubs")))
			root = Path.GetDirectoryName(root.TrimEnd('/'));
		Process server = Process.Start("python3", Path.Combine(root, "stubs/config-server/server.py") + " " + port + " " + mediatorFile);
		AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Kill();
		for (int i = 0; i < 50 && !Listening(port); i++)
			System.Threading.Thread.Sleep(100);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		// The tests hold a pool thread while frames run; downloads must not wait for another.
		System.Threading.ThreadPool.SetMinThreads(8, 8);
		Scenes.Register();
		Application.LoadLevel(Scenes.first);
		Application.Run(1);
		levelAfter1s = Application.loadedLevelName;
		Application.Run(2);
		levelAfter3s = Application.loadedLevelName;
	}

	static bool Listening(int port)
	{
		try
		{
			new TcpClient("127.0.0.1", port).Close();
			return true;
		}
		catch (SocketException)
		{
			return false;
		}
	}

	/// <summary>Plays the example's actions ("wait 1", "click path", ...) and returns what the game printed.</summary>
	public static string Do(params string[] actions)
	{
		return Output(() => {
			foreach (string action in actions)
				Assert.True(Program.Do(action), action + " quit the game");
		});
	}

	public static string Output(Action run)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			run();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>Takes back a bought unlimited pack, which the game itself never does.</summary>
	public static void Unpurchase()
	{
		PlayerPrefs.SetInt("purchased_" + InAppPurchase.jerrycanUnlimited.GetID(), 0);
		typeof(ManagedProduct).GetField("isPurchasedChecked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(InAppPurchase.jerrycanUnlimited, false);
	}

	public static GameObject Find(string path) { return Scenes.Find(path); }
	public static T Find<T>(string path) { return Scenes.Find(path).GetComponent<T>(); }
}
