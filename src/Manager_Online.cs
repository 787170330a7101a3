/*
 * Logs the signed-in Google Play player into the game server and lets them rename their server
 * account. ini stores the Game, takes the friends and messages managers from the same GameObject,
 * initialises the friends manager and then waits on loginplayer. On success, loginplayer stores
 * the server-assigned friendcode and username in shared state and passes both to the friends
 * manager. isOnline reports the static login flag and starts a fresh login attempt when it is
 * false. A rename is guarded by canrename so only one runs at a time; it charges 10000 gold before
 * the request and refunds it on a network error or a server refusal.
 */
using GooglePlayGames.BasicApi.Multiplayer;
using OneP.Samples;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;
using SimpleJSON;
using System.Collections.Generic;

public class Manager_Online : SingletonMono<Manager_Online>
{
    /// <summary>
    /// Static, so it is shared by every instance; it is set to true only after a successful server
    /// login, and nothing here sets it back to false.
    /// </summary>
    private static bool login;
    public Game game;
    public Manager_Friends manager_friends;
    public Manager_Messages manager_message;
    public GameObject panel_googlelogin;
    public InputField input_newname;

    /// <summary>
    /// Server-side ID taken from the login reply; rename sends it as USERID.
    /// </summary>
    public static int friendcode { get; set; }
    public string username { get; set; }
    /// <summary>
    /// Keeps the first login attempt silent when Google sign-in is missing; later attempts open the
    /// Google login panel instead.
    /// </summary>
    bool firstcall = true;
    /// <summary>
    /// Re-entry guard so a second rename cannot start while one is pending.
    /// </summary>
    bool canrename= true;

    #region loginplayer

    public IEnumerator ini(Game game)
    {
        Manager_Loadingscreen.loadingscreen.setText("Login User");

        this.game = game;
        manager_friends = (Manager_Friends)gameObject.GetComponent(typeof(Manager_Friends));
        manager_message = (Manager_Messages)gameObject.GetComponent(typeof(Manager_Messages));
        // The friends manager is initialised before login, so a successful login can hand it the
        // username and code.
        manager_friends.ini(this);

        yield return StartCoroutine(loginplayer());

        yield return null;
    }

    public IEnumerator loginplayer()
    {
        if (GooglePlayHandler.loginstate && game.currentplayer != null)
        {
            Debug.Log("LOGINN");
            firstcall = false;
            WWWForm form = new WWWForm();
            // This cast throws InvalidCastException if Social.localUser is not a
            // PlayGamesLocalUser.
            PlayGamesLocalUser user = (PlayGamesLocalUser)Social.localUser;
            form.AddField("PLAYID", user.id);
            form.AddField("USERNAME", user.userName);
            form.AddField("LEVEL", game.currentplayer.showlevel());
            form.AddField("ARENA", game.currentplayer.current_arena_id);
            form.AddField("PRESTIGE", game.currentplayer.prestige);
            form.AddField("VERSIONCODE", Application.version);

            Dictionary<string, string> head = new Dictionary<string, string>();
            // HTTP Basic credentials: user and password joined by a colon, then Base64-encoded.
            head.Add("Authorization", "Basic " + System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("YOUR_API_USER" +  ":" +  "YOUR_API_PASSWORD")));

            WWW w = new WWW(Gamedaten.serverurl + "login_or_create_new_user.php", form.data, head);
            yield return w;

            if (w.error != null)
            {
                SingletonMono<Game>.instance.showInfo(OnlineMessageCatalog.getMessage(10));
                Manager_Loadingscreen.loadingscreen.setText("Login Failed");
            }
            else
            {
                Debug.Log(w.text);
                JSONNode N = JSON.Parse(w.text);
                // The reply carries two flags. The outer status means the request was handled, and
                // player.status means the login or account creation worked. Only when both are
                // true are the ID, USERNAME and player.msgcode read; otherwise the top-level
                // msgcode is shown.
                if (N["status"].AsBool && N["player"]["status"].AsBool)
                {
                    Manager_Loadingscreen.loadingscreen.setText("Login Success");
                    friendcode = N["player"]["result"]["ID"].AsInt;
                    username = N["player"]["result"]["USERNAME"];

                    login = true;
                    manager_friends.textini(username, friendcode);
                    SingletonMono<Game>.instance.showInfo(OnlineMessageCatalog.getMessage(N["player"]["msgcode"].AsInt));
                }
                else if (N["status"].AsBool)
                {

                     SingletonMono<Game>.instance.showInfo(OnlineMessageCatalog.getMessage(N["msgcode"].AsInt));
                     Manager_Loadingscreen.loadingscreen.setText("Login Failed");

                }
                else
                {
                    SingletonMono<Game>.instance.showInfo(OnlineMessageCatalog.getMessage(N["msgcode"].AsInt));
                     Manager_Loadingscreen.loadingscreen.setText("Login Failed");
                }
            }
        }
        else if(!GooglePlayHandler.loginstate && !firstcall)
        {
            panel_googlelogin.SetActive(true);
        }
        firstcall = false;
    }

     public bool isOnline()
     {

         // When not logged in, this starts a login in the background and returns false at once, so
         // the caller has to ask again later.
         if (login)
             return true;
         else
         {
             StartCoroutine(loginplayer());
             return false;
         }
     }

     public void start_rename()
     {
         if (canrename)
         {
             canrename = false;
             StartCoroutine(rename());
         }

     }

     IEnumerator rename()
     {
         string newname= input_newname.text;
         // Names of three characters or fewer are rejected. For example, "Bob" fails and "Bobby"
         // passes.
         if (newname == string.Empty || newname.Length <= 3)
         {
             SingletonMono<Game>.instance.showInfo("Please Enter Name With More Than 3 Characters");
             canrename = true;
             yield break; 
         }
         // If the player is not logged in or cannot afford 10000 gold, nothing is sent and no
         // message is shown; control falls through to the reset below.
         if (login && game.currentplayer != null && game.canbuy(10000, 0))
         {
             // Gold is taken before the request, and both failure branches give it back through
             // getgold.
             game.buy(10000, 0);
             WWWForm form = new WWWForm();
             form.AddField("USERID", friendcode);
             form.AddField("NEWNAME", newname);            

             Dictionary<string, string> head = new Dictionary<string, string>();
             head.Add("Authorization", "Basic " + System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("YOUR_API_USER" + ":" + "YOUR_API_PASSWORD")));

             WWW w = new WWW(Gamedaten.serverurl + "rename_user.php", form.data, head);
             yield return w;

             if (w.error != null)
             {
                 Debug.Log(w.text);
                 SingletonMono<Game>.instance.showInfo(OnlineMessageCatalog.getMessage(10));
                 game.getgold(10000);
             }
             else
             {                 
                 JSONNode N = JSON.Parse(w.text);
                 if (N["status"].AsBool)
                 {
                     SingletonMono<Game>.instance.showInfo(OnlineMessageCatalog.getMessage(N["msgcode"].AsInt));
                     // The local name changes only after the server confirms the rename.
                     username = newname;
                     manager_friends.textini(username, friendcode);
                 }
                 else
                 {
                     SingletonMono<Game>.instance.showInfo(OnlineMessageCatalog.getMessage(N["msgcode"].AsInt));
                     game.getgold(10000);
                 }
             }
         }

         // Every path except the short-name check ends here, clearing the input and allowing the
         // next rename.
         input_newname.text = string.Empty;
         canrename = true;
         yield return null;
     }


     #endregion
}
