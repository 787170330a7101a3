// Stand-in for the game's server, which can't be had here: it listens on 127.0.0.1, keeps the accounts
// in memory and answers the three addresses the game posts to (login, rename, gift check) with JSON of
// the shape the game reads. The gifts come from the command line, one argument each, as
// MESSAGEID:SECRET:FROM:TO. Usage: GameServer PORT [GIFT ...]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class GameServer
{
	readonly HttpListener listener = new HttpListener ();
	readonly Dictionary<string, int> ids = new Dictionary<string, int> ();
	readonly Dictionary<int, string> names = new Dictionary<int, string> ();
	readonly List<string> gifts = new List<string> ();

	public GameServer (int port, IEnumerable<string> gifts)
	{
		listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
		this.gifts.AddRange (gifts);
	}

	static void Main (string[] args)
	{
		new GameServer (int.Parse (args [0]), args [1..]).Start ();
		Console.WriteLine ("Game server stand-in listening on http://127.0.0.1:" + args [0] + "/");
		Thread.Sleep (Timeout.Infinite);
	}

	public void Start ()
	{
		listener.Start ();
		new Thread (serve) { IsBackground = true }.Start ();
	}

	void serve ()
	{
		while (true) {
			HttpListenerContext context = listener.GetContext ();
			string body = new StreamReader (context.Request.InputStream).ReadToEnd ();
			string page = context.Request.Url.AbsolutePath.TrimStart ('/');
			Console.WriteLine ("Server: " + page + " " + body);
			object answer = this.answer (page, HttpUtility.ParseQueryString (body));
			context.Response.StatusCode = answer == null ? 404 : 200;
			byte[] json = Encoding.UTF8.GetBytes (answer == null ? "" : JsonSerializer.Serialize (answer));
			context.Response.OutputStream.Write (json);
			context.Response.Close ();
		}
	}

	object answer (string page, NameValueCollection form)
	{
		lock (names) {
			int userid;
			int.TryParse (form ["USERID"], out userid);
			switch (page) {
			case "login_or_create_new_user.php":
				string playid = form ["PLAYID"];
				if (string.IsNullOrEmpty (playid))
					return new { status = false, msgcode = 150 };
				if (!ids.ContainsKey (playid)) {
					ids [playid] = names.Count + 1;
					names [names.Count + 1] = form ["USERNAME"];
				}
				int id = ids [playid];
				return new { status = true, player = new { status = true, msgcode = 20, result = new { ID = id, USERNAME = names [id] } } };
			case "rename_user.php":
				if (!names.ContainsKey (userid))
					return new { status = false, msgcode = 50 };
				names [userid] = form ["NEWNAME"];
				return new { status = true, msgcode = 30 };
			case "checkGoldCrownGift.php":
				// A gift is claimed once: its entry is removed.
				if (gifts.Remove (form ["MESSAGEID"] + ":" + form ["MESSAGESECRET"] + ":" + form ["FROM"] + ":" + userid))
					return new { status = true, msgcode = 120 };
				return new { status = false, msgcode = 130 };
			}
			return null;
		}
	}
}
