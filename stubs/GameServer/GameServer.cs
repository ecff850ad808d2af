// A stand-in for the game's server behind MainMenuController.BASEURL, which is not here: it serves
// user.php and leaderboard_list.php on a loopback address, with its users kept in memory.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;

public class User {
	public string fname, fullname = "", idno, city = "", mobile, fbid, age = "";
	public int score, timelefts;
}

public class GameServer {
	static JsonSerializerOptions json = new JsonSerializerOptions { IncludeFields = true };
	public List<User> users;
	HttpListener listener = new HttpListener ();

	/// <summary>
	/// Listens on the address, such as http://127.0.0.1:5000/, with the users of a JSON array of profiles.
	/// </summary>
	public GameServer (string address, string usersJson) {
		users = JsonSerializer.Deserialize<List<User>> (usersJson, json);
		listener.Prefixes.Add (address);
		listener.Start ();
	}

	public static void Main (string[] args) {
		new GameServer (args [0], File.ReadAllText (args [1])).Serve ();
	}

	public void Serve () {
		while (true) {
			var context = listener.GetContext ();
			var query = context.Request.QueryString;
			object reply = context.Request.Url.Segments.Last () switch {
				"user.php" => GetUser (query ["email"], query ["mobile"], query ["uname"]),
				"leaderboard_list.php" => users.OrderByDescending (u => u.score).Select (u => new { u.fname, u.score }),
				_ => null
			};
			if (reply == null)
				context.Response.StatusCode = 404;
			context.Response.Close (JsonSerializer.SerializeToUtf8Bytes (reply, json), false);
		}
	}

	object GetUser (string email, string mobile, string uname) {
		var user = users.Find (u => u.idno == email);
		if (user != null)
			return user;
		if (users.Exists (u => u.fname == uname))
			return -2;
		users.Add (new User { fname = uname, idno = email, fbid = email, mobile = mobile, timelefts = 3 });
		return -1;
	}
}
