// The start: the part of Unity's host that loads a scene, builds its objects, sets the scripts'
// public fields and delivers clicks, typed one a line on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Host {
	public static string scene;
	public static List<GameObject> roots = new List<GameObject> ();

	public static void Main (string[] args) {
		Begin (args [0]);
		Print ();
		for (string line; (line = Console.ReadLine ()) != null; ) {
			Do (line);
			Print ();
		}
	}

	/// <summary>
	/// Points the scripts at the server's address and loads the first scene.
	/// </summary>
	public static void Begin (string baseUrl) {
		MainMenuController.BASEURL = baseUrl;
		SceneManager.loader = Load;
		SceneManager.LoadScene ("Signup");
		MonoBehaviour.PlayFrames ();
	}

	/// <summary>
	/// `name=value` types into that InputField; any other line clicks a method, with an optional
	/// whole-number argument, on the scene's script that has it.
	/// </summary>
	public static void Do (string line) {
		var pair = line.Split ('=', 2);
		var words = line.Split (' ');
		if (pair.Length == 2) {
			foreach (var field in All<InputField> ().Where (f => f.gameObject.name == pair [0]))
				field.text = pair [1];
		} else {
			foreach (var script in All<MonoBehaviour> ().ToArray ())
				script.GetType ().GetMethod (words [0])?.Invoke (script, words.Skip (1).Select (w => (object)int.Parse (w)).ToArray ());
		}
		MonoBehaviour.PlayFrames ();
	}

	public static IEnumerable<T> All<T> () {
		return roots.SelectMany (r => r.GetComponentsInChildren<T> ());
	}

	static void Load (string name) {
		scene = name;
		roots.Clear ();
		if (name == "Signup") {
			var s = Add<SignupController> ("Canvas", null);
			s.uname = Add<InputField> ("uname", s.gameObject);
			s.fullname = Add<InputField> ("fullname", s.gameObject);
			s.idno = Add<InputField> ("idno", s.gameObject);
			s.city = Add<InputField> ("city", s.gameObject);
			s.mobile = Add<InputField> ("mobile", s.gameObject);
			s.age = Add<InputField> ("age", s.gameObject);
			s.inputTxt = Add<Text> ("inputTxt", s.gameObject);
		} else if (name == "MainMenu") {
			var m = Add<MainMenuController> ("Canvas", null);
			m.MainPanel = Panel ("MainPanel", m.gameObject, true);
			m.pointText = Add<Text> ("pointText", m.MainPanel);
			m.welcomeText = Add<Text> ("welcomeText", m.MainPanel);
			m.HowToPanel = Panel ("HowToPanel", m.gameObject, false);
			m.TermPanel = Panel ("TermPanel", m.gameObject, false);
			m.PrizePanel = Panel ("PrizePanel", m.gameObject, false);
			m.leaderPanel = Panel ("leaderPanel", m.gameObject, false);
			m.leaderList = Panel ("leaderList", m.leaderPanel, true);
			m.loadingPanel = Panel ("loadingPanel", m.gameObject, false);
			m.leaderItem = new GameObject ("leaderItem");
			foreach (var text in new[] { "rank", "name", "score" })
				Add<Text> (text, m.leaderItem);
		} else {
			Console.WriteLine (name + ": no file of the first commit builds this scene; it loads empty.");
			return;
		}
		var sounds = Add<SoundsController> ("Sounds", null);
		sounds.gameObject.AddComponent<AudioSource> ();
		sounds.clips = new[] { new AudioClip { name = "clip0" }, new AudioClip { name = "clip1" } };
	}

	static T Add<T> (string name, GameObject parent) where T : Component, new() {
		return Panel (name, parent, true).AddComponent<T> ();
	}

	static GameObject Panel (string name, GameObject parent, bool shown) {
		var go = new GameObject (name);
		if (parent == null)
			roots.Add (go);
		else
			go.transform.SetParent (parent.transform);
		go.SetActive (shown);
		return go;
	}

	/// <summary>
	/// The screen: each shown object with its text, its position where one is set, and a clip just played.
	/// </summary>
	static void Print () {
		Console.WriteLine ("== " + scene);
		foreach (var root in roots)
			Print (root, "");
	}

	static void Print (GameObject go, string indent) {
		if (!go.activeSelf)
			return;
		var line = indent + go.name + " " + go.GetComponent<Text> ()?.text + go.GetComponent<InputField> ()?.text;
		var position = ((RectTransform)go.transform).anchoredPosition;
		if (position.x != 0 || position.y != 0)
			line += " at " + position;
		var audio = go.GetComponent<AudioSource> ();
		if (audio?.played != null)
			line += " played " + audio.played.name;
		Console.WriteLine (line);
		if (audio != null)
			audio.played = null;
		foreach (var child in go.transform.children)
			Print (child.gameObject, indent + "  ");
	}
}
