/*
 * Base class for the scene tests. The constructor resets the static game state, deletes saved
 * preferences, captures console output and points the cross-promotion URL at a free local port, so
 * every test starts alike. Helpers load scenes, send messages to named objects and read the
 * screen, the world and the store through Engine. start_cross_promo_server must run before load so
 * the scene reads the new URL, and Dispose stops it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene of the start through the engine stand-in, with the static state reset.
public abstract class scene_test : IDisposable
{
	/// <summary>
	/// Holds console output, so tests can check printed errors and OpenURL lines.
	/// </summary>
	protected readonly StringWriter output = new StringWriter();
	private Process server;

	protected scene_test()
	{
		// Statics such as singletone.Instance and h.script carry over between tests, so they are
		// reset before any scene loads. This shared state is also why parallel runs are disabled.
		PlayerPrefs.DeleteAll();
		singletone.Instance = new singletone();
		h.script = null;
		LJCrossPromoPanel.instance = null;
		intro_script.isLastestVersion = true;
		Console.SetOut(this.output);
		game_start.register_scenes();
		// Nothing listens here unless a test starts the server stand-in.
		Environment.SetEnvironmentVariable("CROSS_PROMOTION_URL", "http://127.0.0.1:" + free_port() + "/Cross/CrossPromotion");
	}

	public void Dispose()
	{
		// Stops the Python server if this test started one.
		this.server?.Kill();
	}

	protected static void load(int scene)
	{
		SceneManager.LoadScene(scene);
		Engine.wait(0f);
	}

	protected static void send(string name, string method, string arg = null)
	{
		Engine.send(name, method, arg);
	}

	protected static string screen { get { return Engine.screen(); } }

	protected static world world { get { return h.script._world; } }

	protected static store_stats store { get { return h.script._AD.store; } }

	protected void start_cross_promo_server(string build, string bundle_id, string jump_url)
	{
		int port = free_port();
		ProcessStartInfo info = new ProcessStartInfo("python3") { RedirectStandardError = true };
		foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "cross_promo_server.py"), port.ToString(), build, bundle_id, jump_url })
		{
			info.ArgumentList.Add(arg);
		}
		this.server = Process.Start(info);
		Environment.SetEnvironmentVariable("CROSS_PROMOTION_URL", "http://127.0.0.1:" + port + "/Cross/CrossPromotion");
		// Polls up to 100 times, 50 ms apart, about five seconds. It returns on the first accepted
		// connection, and returns anyway if none is accepted.
		for (int i = 0; i < 100; i++)
		{
			try
			{
				new TcpClient("127.0.0.1", port).Dispose();
				return;
			}
			catch (SocketException)
			{
				Thread.Sleep(50);
			}
		}
	}

	private static int free_port()
	{
		// Port 0 makes the system pick a free loopback port, which is read and then released,
		// leaving nothing listening.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}
}
