// Each test joins the scripts as the engine would: a GameObject, AddComponent, fields set as the
// Inspector does, then Start, Update and the buttons' handlers through SendMessage.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	/// <summary>
	/// Tests share static state (Console.Out, the http_proxy variable, PlayerPrefs and
	/// Application.loadedLevel), which is why the assembly attribute turns off parallel runs; tests
	/// set life and loadedLevel themselves before asserting on them.
	/// </summary>
	private StringWriter output = new StringWriter ();

	/// <summary>
	/// xUnit makes a new instance for each test, so each test starts with an empty writer and the
	/// default proxy unless it sets its own.
	/// </summary>
	public JobTests () {
		Console.SetOut (output);
		// Nothing listens there, so no statistics request leaves this machine
		Environment.SetEnvironmentVariable ("http_proxy", "http://127.0.0.1:9");
	}

	/// <summary>
	/// Runs Start before returning; MenuButtonsSwitchScreens expects Start to leave only the title
	/// screen shown and to reset "life" to 5.
	/// </summary>
	private static menuUIcontroller Menu () {
		var menu = new GameObject ("menu");
		menu.AddComponent<AudioSource> ();
		var controller = menu.AddComponent<menuUIcontroller> ();
		controller.screen1 = new GameObject ("title");
		controller.screen2 = new GameObject ("characters");
		controller.screen3 = new GameObject ("tutorial");
		menu.SendMessage ("Start");
		return controller;
	}

	/// <summary>
	/// RetryButtonsLoadLevels expects this Start to reset "life" to 5 as well.
	/// </summary>
	private static GameObject Retry () {
		var retry = new GameObject ("retry");
		retry.AddComponent<AudioSource> ();
		retry.AddComponent<retryUI> ();
		retry.SendMessage ("Start");
		return retry;
	}

	/// <summary>
	/// Single throws unless exactly one screen is active, so each check also proves the other two
	/// are hidden.
	/// </summary>
	private static string Shown (menuUIcontroller menu) {
		return new[] { menu.screen1, menu.screen2, menu.screen3 }.Where (s => s.activeSelf).Select (s => s.name).Single ();
	}

	/// <summary>
	/// Polls for up to ten seconds because the request and its log line run on a thread-pool task
	/// after the button call returns; a timeout returns false and fails the Assert.True.
	/// </summary>
	private bool Logged (string text) {
		// Console.Out locks on itself while a coroutine writes to it
		return SpinWait.SpinUntil (() => { lock (Console.Out) return output.ToString ().Contains (text); }, 10000);
	}

	[Fact]
	public void MenuButtonsSwitchScreens () {
		// Starting at 1 means the 5 asserted below can only come from Start.
		PlayerPrefs.SetInt ("life", 1);
		var menu = Menu ();
		Assert.Equal ("title", Shown (menu));
		Assert.Equal (5, PlayerPrefs.GetInt ("life", 0));
		menu.gameObject.SendMessage ("play");
		Assert.Equal ("characters", Shown (menu));
		menu.gameObject.SendMessage ("characterSlectBack");
		Assert.Equal ("title", Shown (menu));
		menu.gameObject.SendMessage ("selectLula");
		menu.gameObject.SendMessage ("tutorialBack");
		Assert.Equal ("characters", Shown (menu));
	}

	[Theory]
	[InlineData ("selectLula", 2)]
	[InlineData ("selectAecnio", 3)]
	[InlineData ("selectCunha", 1)]
	public void CharacterChoiceLoadsItsLevel (string choice, int level) {
		var menu = Menu ();
		// -1 stands for no level loaded; tutorialCheck before any choice must leave it unchanged.
		Application.loadedLevel = -1;
		menu.gameObject.SendMessage ("tutorialCheck");
		Assert.Equal (-1, Application.loadedLevel);
		menu.gameObject.SendMessage (choice);
		Assert.Equal ("tutorial", Shown (menu));
		menu.gameObject.SendMessage ("tutorialCheck");
		Assert.Equal (level, Application.loadedLevel);
	}

	[Fact]
	public void RetryButtonsLoadLevels () {
		// Starting at 0 means the 5 below proves Start restored it.
		PlayerPrefs.SetInt ("life", 0);
		var retry = Retry ();
		Assert.Equal (5, PlayerPrefs.GetInt ("life", 0));
		Application.loadedLevel = -1;
		foreach (var (button, level) in new[] { ("back", 0), ("scene1", 1), ("scene2", 2), ("scene3", 3) }) {
			retry.SendMessage (button);
			Assert.Equal (level, Application.loadedLevel);
		}
	}

	[Fact]
	public void HeartsLitCountTheLives () {
		// Rebuilds the hearts for lives 5 down to 0; with lives = 2, for example, it expects two
		// opaque white hearts and three black ones at 0.4 alpha, counting them without checking
		// which ones.
		for (int lives = 5; lives >= 0; lives--) {
			PlayerPrefs.SetInt ("life", lives);
			var hearts = new[] { new GameObject ("life1"), new GameObject ("life2"), new GameObject ("life3"), new GameObject ("life4"), new GameObject ("life5") };
			hearts[0].AddComponent<life1> ().img = hearts[0].AddComponent<Image> ();
			hearts[1].AddComponent<life2> ().img = hearts[1].AddComponent<Image> ();
			hearts[2].AddComponent<life3> ().img = hearts[2].AddComponent<Image> ();
			hearts[3].AddComponent<life4> ().img = hearts[3].AddComponent<Image> ();
			hearts[4].AddComponent<life5> ().img = hearts[4].AddComponent<Image> ();
			foreach (var heart in hearts) { heart.SendMessage ("Start"); heart.SendMessage ("Update"); }
			var colors = hearts.Select (h => h.GetComponent<Image> ().color).ToArray ();
			// Color defines no Equals, so the struct's default Equals compares all four floats
			// exactly.
			Assert.Equal (lives, colors.Count (c => c.Equals (new Color (1f, 1f, 1f, 1f))));
			Assert.Equal (5 - lives, colors.Count (c => c.Equals (new Color (0f, 0f, 0f, 0.4f))));
		}
	}

	[Fact]
	public void CharacterFlagsReachAnimatorAndSlingPlaysOnce () {
		var lula = new GameObject ("lula");
		lula.AddComponent<AudioSource> ();
		var anim = lula.AddComponent<Animator> ();
		var controller = lula.AddComponent<lulaAnimationController> ();
		controller.sling = new AudioClip { name = "sling" };
		lula.SendMessage ("Start");
		controller.grab = true;
		lula.SendMessage ("Update");
		Assert.True (anim.GetBool ("grab"));
		controller.grab = false;
		controller.fly = true;
		controller.crash = true;
		// Counting the grab frame, Update runs six times in all; the assertion below expects only
		// one "Play sling" line, so the sound must not replay while the flags stay set.
		for (int frame = 0; frame < 5; frame++) lula.SendMessage ("Update");
		Assert.Equal ((false, true, true), (anim.GetBool ("grab"), anim.GetBool ("fly"), anim.GetBool ("crash")));
		Assert.Equal (1, output.ToString ().Split ('\n').Count (l => l.Trim () == "Play sling"));
	}

	[Fact]
	public void TrailFadesByAFifthOfDeltaTime () {
		var trail = new GameObject ("rastro");
		var sprite = trail.AddComponent<SpriteRenderer> ();
		trail.AddComponent<rastroBehaviours> ();
		trail.SendMessage ("Start");
		// At 0.5 s a frame, alpha goes from 1 to 0.9 and then 0.8, so each frame removes a fifth
		// of deltaTime; the comparison allows four decimal places.
		Time.deltaTime = 0.5f;
		trail.SendMessage ("Update");
		Assert.Equal (0.9f, sprite.color.a, 4);
		trail.SendMessage ("Update");
		Assert.Equal (0.8f, sprite.color.a, 4);
	}

	[Fact]
	public async Task EachButtonRequestsItsCharactersStatistics () {
		// Port 0 lets the system choose a free port; acting as the proxy lets the test read the
		// raw request line, which carries the full URL.
		var proxy = new TcpListener (IPAddress.Loopback, 0);
		proxy.Start ();
		Environment.SetEnvironmentVariable ("http_proxy", "http://127.0.0.1:" + ((IPEndPoint) proxy.LocalEndpoint).Port);
		var menu = Menu ();
		var retry = Retry ();
		// The retry scenes map to other characters than the level numbers suggest: scene2 to lula,
		// scene3 to aecio, scene1 to cunha.
		foreach (var (target, button, character) in new[] { (menu.gameObject, "selectLula", "lula"), (menu.gameObject, "selectAecnio", "aecio"), (menu.gameObject, "selectCunha", "cunha"),
				(retry, "scene2", "lula"), (retry, "scene3", "aecio"), (retry, "scene1", "cunha") }) {
			target.SendMessage (button);
			using var client = await proxy.AcceptTcpClientAsync ().WaitAsync (TimeSpan.FromSeconds (10));
			var reader = new StreamReader (client.GetStream ());
			Assert.Equal ("GET http://metrics.example/acessos/?personagem=" + character + " HTTP/1.1", reader.ReadLine ());
			// Skips the headers up to the blank line; the body names the button, so a matching log
			// line belongs to this request.
			while (reader.ReadLine () != "") { }
			var body = character + ": " + button;
			client.GetStream ().Write (Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body));
			// Only the menu's requests are checked in the log; retry requests are checked by their
			// request line alone.
			if (target == menu.gameObject) Assert.True (Logged ("WWW Ok!: " + body));
		}
		proxy.Stop ();
	}

	[Fact]
	public void FailedRequestIsLoggedAndMenuGoesOn () {
		// Keeps the constructor's unreachable proxy, so the request fails while the menu still
		// moves on to the tutorial.
		var menu = Menu ();
		menu.gameObject.SendMessage ("selectCunha");
		Assert.Equal ("tutorial", Shown (menu));
		Assert.True (Logged ("WWW Error: "));
	}
}
