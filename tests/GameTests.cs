/*
 * Each test drives the game through Host, as a player would, against a GameServer on a loopback
 * port. Begin starts a server, or none to stand for one that is down, and then opens Signup.
 * Assertions then read PlayerPrefs, the scene name and the scripts' fields. Host, PlayerPrefs and
 * MonoBehaviour keep static state, so the assembly attribute makes the tests run one at a time.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Starts the server stand-in on a free loopback port with these users, or none for a server that is down, and the game at Signup.
	/// </summary>
	static void Begin (string users) {
		// Binding to port 0 makes the system pick a free port. The listener is stopped so that
		// GameServer can bind the same port.
		var free = new TcpListener (IPAddress.Loopback, 0);
		free.Start ();
		var address = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop ();
		// With no server listening, the game's request fails and gives empty text, which is the
		// case SignupWithoutServerReplyStaysOnSignup checks.
		if (users != null)
			new Thread (new GameServer (address, users).Serve) { IsBackground = true }.Start ();
		Host.Begin (address);
	}

	static void SignUp (string idno, string uname) {
		foreach (var line in new[] { "idno=" + idno, "uname=" + uname, "city=Abha", "mobile=0501", "Signup" })
			Host.Do (line);
	}

	/// <summary>
	/// Loads MainMenu directly and skips signup, so the menu starts with whatever PlayerPrefs
	/// Signup left.
	/// </summary>
	static MainMenuController Menu (string users) {
		Begin (users);
		SceneManager.LoadScene ("MainMenu");
		MonoBehaviour.PlayFrames ();
		return One<MainMenuController> ();
	}

	static T One<T> () {
		return Host.All<T> ().Single ();
	}

	static string Shown (MainMenuController m) {
		var panels = new[] { m.MainPanel, m.HowToPanel, m.TermPanel, m.PrizePanel, m.leaderPanel, m.loadingPanel };
		return string.Join (",", panels.Where (p => p.activeSelf).Select (p => p.name));
	}

	[Fact]
	public void SignupSceneWipesPrefs () {
		PlayerPrefs.SetInt ("score", 9);
		Begin ("[]");
		Assert.Equal (0, PlayerPrefs.GetInt ("score"));
	}

	[Theory]
	[InlineData ("idno")]
	[InlineData ("uname")]
	[InlineData ("city")]
	[InlineData ("mobile")]
	public void SignupNeedsEachRequiredField (string empty) {
		Begin ("[]");
		foreach (var field in new[] { "idno", "uname", "city", "mobile" })
			Host.Do (field + "=" + (field == empty ? "" : "x"));
		Host.Do ("Signup");
		Assert.Equal ("Please fill all fields to sign up", One<SignupController> ().inputTxt.text);
		Assert.Equal ("Signup", Host.scene);
	}

	[Fact]
	public void NewUserReachesMenu () {
		Begin ("[]");
		SignUp ("55", "Hala");
		Assert.Equal (3, PlayerPrefs.GetInt ("turn"));
		Assert.Equal (3, PlayerPrefs.GetInt ("firsttime"));
		var m = One<MainMenuController> ();
		Assert.Equal ("Welcome Hala", m.welcomeText.text);
		Assert.Equal ("0", m.pointText.text);
	}

	[Fact]
	public void TakenUsernameStaysOnSignup () {
		// GetUser finds no user whose idno is "2", but the fname Hala is taken, so it returns -2.
		Begin ("""[{"fname": "Hala", "idno": "1"}]""");
		SignUp ("2", "Hala");
		Assert.Equal ("Username not available. Chose another username.", One<SignupController> ().inputTxt.text);
		Assert.Equal ("Signup", Host.scene);
	}

	[Fact]
	public void SignupWithoutServerReplyStaysOnSignup () {
		Begin (null);
		SignUp ("55", "Hala");
		Assert.Equal ("Server not available. Please try again.", One<SignupController> ().inputTxt.text);
		Assert.Equal ("Signup", Host.scene);
	}

	[Fact]
	public void KnownUserTakesServerProfile () {
		// idno 7 matches, so the server returns this whole profile, and the typed username is not
		// used.
		Begin ("""[{"fname": "Sara", "idno": "7", "city": "Jeddah", "timelefts": 2, "score": 120}]""");
		SignUp ("7", "typed");
		Assert.Equal ("Sara", PlayerPrefs.GetString ("username"));
		Assert.Equal ("Jeddah", PlayerPrefs.GetString ("city"));
		Assert.Equal (2, PlayerPrefs.GetInt ("turn"));
		var m = One<MainMenuController> ();
		Assert.Equal ("Welcome Sara", m.welcomeText.text);
		Assert.Equal ("120", m.pointText.text);
	}

	[Fact]
	public void PanelsShowAlone () {
		var m = Menu ("[]");
		// LogOut appears twice to check that a repeated click still leaves only MainPanel shown.
		foreach (var (click, panel) in new[] { ("HowToPlay", "HowToPanel"), ("Term", "TermPanel"), ("Prizes", "PrizePanel"), ("LogOut", "MainPanel"), ("LogOut", "MainPanel") }) {
			Host.Do (click);
			Assert.Equal (panel, Shown (m));
		}
	}

	[Fact]
	public void LeaderBoardListsUsersInTwoColumns () {
		var m = Menu ("""[{"fname": "A", "score": 10}, {"fname": "B", "score": 50}, {"fname": "C", "score": 30}, {"fname": "D", "score": 40}, {"fname": "E", "score": 20}]""");
		Host.Do ("LeaderBoard");
		// Calling the method directly skips Host.Do's PlayFrames. Its coroutine therefore waits
		// after its first step, with the loading panel still shown, until the next PlayFrames.
		m.LeaderBoard ();
		Assert.Equal ("loadingPanel", Shown (m));
		MonoBehaviour.PlayFrames ();
		Assert.Equal ("leaderPanel", Shown (m));
		// The server sorts by score descending, giving B, D, C, E, A. The entries alternate
		// between x = -496 and x = 78, and y drops by 130 for each row of two.
		Assert.Equal (new[] { "1 B 50 points (-496, 0)", "2 D 40 points (78, 0)", "3 C 30 points (-496, -130)", "4 E 20 points (78, -130)", "5 A 10 points (-496, -260)" },
			m.leaderList.transform.children.Select (e => string.Join (" ", e.gameObject.GetComponentsInChildren<Text> ().Select (t => t.text)) + " " + ((RectTransform)e).anchoredPosition));
		Assert.Equal (new Vector2 (1162, 520), ((RectTransform)m.leaderList.transform).sizeDelta);
	}

	[Fact]
	public void StartGameLoadsGameplay () {
		Menu ("[]");
		Host.Do ("StartGame");
		Assert.Equal ("Gameplay", Host.scene);
	}

	[Fact]
	public void PlayPlaysThatClip () {
		Begin ("[]");
		Host.Do ("Play 1");
		// Host.Do parses "1" as an int argument for SoundsController's Play. The Sounds object
		// holds the only AudioSource in the scene, which records the clip it last played.
		Assert.Same (One<SoundsController> ().clips [1], One<AudioSource> ().played);
	}
}
