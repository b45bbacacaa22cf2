using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 8 and 28: the menu's notifications and the stats reports, through WWW to the server stand-in (stubs/server) run on a
// free local port. DRIFT_SERVER points the game's requests at it (or at a closed local port: no server); its log shows what
// reached it.
public class ServerTests : HostTest, IDisposable {

	string log;

	public void Dispose () {
		if(log != null) File.Delete(log);
	}

	// Starts the server stand-in with its answers on a free port and waits until it listens; with no answers the port stays closed.
	void Server (string slowMotion, string notification) {
		// Port 0 asks the OS for a free port; the probe stops so the server can bind it, and with
		// no answers nothing binds it and requests fail.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Environment.SetEnvironmentVariable("DRIFT_SERVER", "http://127.0.0.1:" + port);
		if(slowMotion == null) return;
		log = Path.GetTempFileName();
		// A background thread, so a server still running does not keep the test process alive.
		Thread thread = new Thread(() => Program.Main(new string[] { port.ToString(), slowMotion, notification, log }));
		thread.IsBackground = true;
		thread.Start();
		// Up to 100 tries 50 ms apart, about 5 s, for the server to accept.
		for(int i = 0; i < 100; i++) {
			try { new TcpClient("127.0.0.1", port).Dispose(); return; }
			catch(SocketException) { Thread.Sleep(50); }
		}
	}

	// Steps frames, giving the requests real time between them, until done holds or the seconds of wall time pass.
	static void Network (double seconds, Func<bool> done) {
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while((done == null || !done()) && DateTime.UtcNow < end) {
			Engine.Step(1f / 30f);
			// The requests run on real time, not on stepped frames.
			Thread.Sleep(10);
		}
	}

	string[] Reports () {
		// The log may be mid-write; an empty answer just lets the caller retry.
		try { return File.ReadAllLines(log); }
		catch(IOException) { return new string[0]; }
	}

	Text Menu (string slowMotion, string notification) {
		Server(slowMotion, notification);
		Engine.Load("Menu", Scenes.MenuScene);
		return GameObject.Find("NotificationsText").GetComponent<Text>();
	}

	[Fact]
	public void OuiGivesInfiniteSlowMotionAndTheNotificationTextIsShownAndPopsUp () {
		Text text = Menu("Oui", "New levels soon!");
		Network(5, () => !string.IsNullOrEmpty(text.text));
		Assert.Equal(1, PlayerPrefs.GetInt("InfiniteSlowMotion"));
		Assert.Equal("New levels soon!", text.text);
		GameObject pop = GameObject.Find("Notifications");
		// The pop-up starts at zero scale and reaches 0.065 within 40 s.
		Assert.Equal(0f, pop.transform.localScale.x);
		Engine.Run(40f);
		Assert.Equal(0.065f, pop.transform.localScale.x, 3);
		Assert.Equal("UIButton", pop.tag);
	}

	// "Non" from the server, or no server at all: no slow motion (but on a Saturday), no text, no pop-up.
	[Theory]
	[InlineData("Non", "Non")]
	[InlineData(null, null)]
	public void NonOrNoServerLeavesSlowMotionAndTheNotificationOff (string slowMotion, string notification) {
		Text text = Menu(slowMotion, notification);
		Network(1, null);
		Engine.Run(40f);
		// On a Saturday slow motion is granted whatever the server says.
		Assert.Equal(DateTime.Now.DayOfWeek == DayOfWeek.Saturday ? 1 : 0, PlayerPrefs.GetInt("InfiniteSlowMotion"));
		Assert.True(string.IsNullOrEmpty(text.text));
		Assert.Equal(0f, GameObject.Find("Notifications").transform.localScale.x);
		Assert.NotEqual("UIButton", GameObject.Find("Notifications").tag);
	}

	// The Spy (SendData) as Bullet calls it on a win and on a death; the next level's Spy keeps the id the first one made.
	[Fact]
	public void CompletedAndFailedLevelsReachTheServerWithTheIdMadeOnceAndAMinuteOfPlayCounts () {
		Server("Non", "Non");
		SendData spy = null;
		Engine.Load("Level3", () => spy = Make<SendData>("Spy"));
		Engine.Step(1f / 30f);
		string id = PlayerPrefs.GetString("ThisPlayerID");
		Assert.NotEqual("", id);
		// 59.5 s has not made a minute yet; 60.5 s has.
		Engine.Run(59.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalTimePlayingInMinutes"));
		Engine.Run(1f);
		Assert.Equal(1, PlayerPrefs.GetInt("TotalTimePlayingInMinutes"));

		spy.NewLevelCompleted();
		Network(5, () => Reports().Length == 1);
		Engine.Load("Level4", () => spy = Make<SendData>("Spy"));
		Engine.Step(1f / 30f);
		spy.NewLevelFailed();
		Network(5, () => Reports().Length == 2);
		Assert.Equal(id, PlayerPrefs.GetString("ThisPlayerID"));
		// "\\n" is a literal backslash and n in the log, not a line break.
		Assert.Equal(new string[] { "LevelCompleted PlayerID=" + id + ",Level3\\n", "LevelFailed PlayerID=" + id + ",Level4\\n" }, Reports());
	}
}
