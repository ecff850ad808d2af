/*
 * Collects the signup fields, stores them in PlayerPrefs and asks the server about the user. Start
 * clears all PlayerPrefs first, so values from an earlier session do not carry into a new signup.
 * The server's reply picks one of three paths: a new user, a taken username, or a JSON record that
 * overwrites the stored fields before the main menu loads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ArabicSupport;
using SimpleJSON;

public class SignupController : MonoBehaviour {
	public InputField uname,fullname,idno,city,mobile,age;
	public Text inputTxt;
	// Use this for initialization
	void Start () {
		PlayerPrefs.DeleteAll ();
	}

	public void Signup(){
		// fullname and age are not checked here, so they may be stored empty.
		if (idno.text != string.Empty && uname.text != string.Empty && city.text != string.Empty && mobile.text!=string.Empty) {
			PlayerPrefs.SetString ("username", uname.text);
			PlayerPrefs.SetString ("fullname", fullname.text);
			PlayerPrefs.SetString ("idno", idno.text);
			PlayerPrefs.SetString ("city", city.text);
			PlayerPrefs.SetString ("mobile", mobile.text);
			PlayerPrefs.SetString ("fbid", idno.text);
			PlayerPrefs.SetString ("age", age.text);

			StartCoroutine (getUser ());
		} else {
			inputTxt.text = "Please fill all fields to sign up";
		}
	}

	private IEnumerator getUser(){
		Debug.Log (MainMenuController.BASEURL + "user.php?email=" + PlayerPrefs.GetString ("idno") + "&mobile=" + PlayerPrefs.GetString ("mobile") + "&uname=" + PlayerPrefs.GetString ("username"));
		// The query is built from the stored PlayerPrefs values with each one URL-escaped, so
		// Signup must store them before starting this coroutine; the email parameter carries idno.
		WWW www = new WWW (MainMenuController.BASEURL + "user.php?email=" + WWW.EscapeURL(PlayerPrefs.GetString ("idno")) + "&mobile=" + WWW.EscapeURL(PlayerPrefs.GetString ("mobile")) + "&uname=" + WWW.EscapeURL(PlayerPrefs.GetString ("username")));
		yield return www;

		//create new user
		if (www.text == "-1") {
			PlayerPrefs.SetInt ("firsttime", 3);
			PlayerPrefs.SetInt ("turn", 3);
			SceneManager.LoadScene ("MainMenu");
		}else if (www.text == "-2") {
			// The scene stays open, so the player can change the username and submit again.
			inputTxt.text = "Username not available. Chose another username.";
			
		}else {
			Debug.Log ("have turn: " + www.text);
			PlayerPrefs.SetInt ("firsttime", 3);
			JSONNode json = JSON.Parse (www.text);
			// A reply that parses to null keeps the screen open with a message instead of loading
			// the menu.
			if (json == null) {
				inputTxt.text = "Server not available. Please try again.";
				yield break;
			}
			PlayerPrefs.SetInt ("turn", json ["timelefts"].AsInt);
			PlayerPrefs.SetString ("username", json ["fname"]);
			PlayerPrefs.SetString ("fullname", json ["fullname"]);
			PlayerPrefs.SetString ("idno", json ["idno"]);
			PlayerPrefs.SetString ("city", json ["city"]);
			PlayerPrefs.SetString ("mobile", json ["mobile"]);
			PlayerPrefs.SetString ("fbid", json ["fbid"]);
			PlayerPrefs.SetString ("age", json ["age"]);
			PlayerPrefs.SetInt("score", json["score"].AsInt);

			SceneManager.LoadScene ("MainMenu");

		}

	}

}
