/*
 * Runs the main menu. On start it shows the stored score and username, and each public method
 * switches which panel is visible. The leaderboard path first shows the loading panel, then a
 * coroutine fetches a JSON array, rebuilds the list in two columns and swaps in the leaderboard
 * panel. BASEURL is static and is also read by the signup screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour {
	public Text pointText,welcomeText;
	public GameObject MainPanel,HowToPanel, TermPanel,PrizePanel,leaderPanel,loadingPanel;
	public Image[] leader_avatar;
	public Text[] leader_uname,leader_score;
	public GameObject leaderList,leaderItem;
	public static string BASEURL = "https://game-server.example/";

	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt yields 0 for a missing key, so a fresh install shows 0 points.
		pointText.text = PlayerPrefs.GetInt ("score").ToString ();
		welcomeText.text = "Welcome " + PlayerPrefs.GetString ("username");
	}


	public void StartGame(){
		SceneManager.LoadScene ("Gameplay");
	}

	public void LogOut(){
		// This returns to MainPanel only when another panel is open; with MainPanel already
		// showing it changes nothing.
		if (HowToPanel.activeSelf || loadingPanel.activeSelf || leaderPanel.activeSelf || TermPanel.activeSelf || PrizePanel.activeSelf) {
			MainPanel.SetActive (true);
			HowToPanel.SetActive (false);
			loadingPanel.SetActive (false);
			leaderPanel.SetActive (false);
			TermPanel.SetActive (false);
			PrizePanel.SetActive (false);
		}
	}

	/// <summary>
	/// Each panel method hides every panel, the target included, and then enables one, so a single
	/// panel ends up visible.
	/// </summary>
	public void Prizes(){
		HowToPanel.SetActive (false);
		loadingPanel.SetActive (false);
		leaderPanel.SetActive (false);
		TermPanel.SetActive (false);
		PrizePanel.SetActive (false);
		MainPanel.SetActive (false);
		PrizePanel.SetActive (true);
	}

	public void HowToPlay(){
		HowToPanel.SetActive (false);
		loadingPanel.SetActive (false);
		leaderPanel.SetActive (false);
		TermPanel.SetActive (false);
		PrizePanel.SetActive (false);
		MainPanel.SetActive (false);
		HowToPanel.SetActive (true);
		TermPanel.SetActive (false);
	}

	public void Term(){
		HowToPanel.SetActive (false);
		loadingPanel.SetActive (false);
		leaderPanel.SetActive (false);
		TermPanel.SetActive (false);
		PrizePanel.SetActive (false);
		MainPanel.SetActive (false);
		HowToPanel.SetActive (false);
		TermPanel.SetActive (true);
	}

	/// <summary>
	/// Shows the loading panel and starts the fetch; getLeaderboard later hides it and shows
	/// leaderPanel.
	/// </summary>
	public void LeaderBoard(){
		HowToPanel.SetActive (false);
		loadingPanel.SetActive (false);
		leaderPanel.SetActive (false);
		TermPanel.SetActive (false);
		PrizePanel.SetActive (false);
		MainPanel.SetActive (false);
		loadingPanel.SetActive (true);
		TermPanel.SetActive (false);

		StartCoroutine (getLeaderboard ());
	}

	private IEnumerator getLeaderboard(){
		WWW www = new WWW (BASEURL + "leaderboard_list.php");
		// The coroutine resumes here once the request has finished.
		yield return www;

		// With an empty or non-array response no entries are built, but the panel is still shown.
		if (JSON.Parse(www.text) is JSONArray arr) {
			// Entries from an earlier opening are removed before the new ones are built.
			foreach (Transform entry in leaderList.transform) {
				Destroy (entry.gameObject);
			}
			int rows = 0;
			// Two entries share each 130-unit row. arr.Count/2 is integer division, so an odd
			// count rounds down. For example, 5 entries give 130 + (2+1)*130 = 520.
			leaderList.GetComponent<RectTransform> ().sizeDelta = new Vector2 (1162f, 130f+(Mathf.CeilToInt(arr.Count/2)+1) * 130f);
			for (int i = 0; i < arr.Count; i++) {
				var obj = Instantiate (leaderItem);
				obj.transform.SetParent (leaderList.transform);
				obj.GetComponent<RectTransform> ().localScale = Vector3.one;
				// Even indices go in the left column (x = -496) and odd ones in the right (x =
				// 78). rows grows after each odd index, so entries 0 and 1 sit at y = 0 and
				// entries 2 and 3 at y = -130.
				if (i % 2 == 0) {
					obj.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-496, -rows * 130f);
				} else {
					obj.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (78, -rows * 130f);
					rows++;
				}

				// The leaderItem prefab must hold at least three Text children, in the order rank,
				// name, score; the rank is 1-based.
				Text[] txt = obj.GetComponentsInChildren<Text>();
				txt [1].text = arr [i] ["fname"];
				txt [2].text = (string)arr [i] ["score"] + " points";
				txt [0].text = (i + 1).ToString ();
			}
		}

		leaderPanel.SetActive (true);
		loadingPanel.SetActive (false);
	}


	private IEnumerator downloadImg(string url, Image img){
		// Starts from a 1x1 texture; LoadImageIntoTexture replaces its contents and size with the
		// downloaded image, and the sprite pivots at its centre.
		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW (url);
		yield return www;
		www.LoadImageIntoTexture (texture);

		Sprite image = Sprite.Create (texture, new Rect (0.0f, 0.0f, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
		img.sprite = image;
	}

}
