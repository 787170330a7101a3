/*
 * Maps numeric status codes, whether sent back by the server or chosen locally, to the text shown
 * to the player. The table is static and shared by every caller, and getMessage is the only way to
 * read it.
 */
using UnityEngine;
using System.Collections;

public class OnlineMessageCatalog : MonoBehaviour
{
	private static Hashtable messagecodes = new Hashtable(){ {10,"Check Your Internet Connection And Try Again"}
		,{20,"Login Success"}
		,{30,"Rename Success"}
		,{40,"Rename Failed. Please Try Again"}
		,{50,"No User Exist With This ID"}
		,{60,"New Friend Added"}
		,{70,"Add Failed. Check Friendcode And Try Again"}
		,{80,"You Are Already Friends"}
		,{90,"Delete Success"}
		,{100,"Connection Error. Please Try Later Again"}
		,{110,"You Have Reached The Maximum Number Of Friends"}
		,{120,"Gift Confirmed"}
		,{130,"We Can't Find A Valid Message"}
		,{140,"Messages Loaded"}
		,{150,"Wrong Parameters"}
		,{160,"message Has Been Sent"}
		,{170,"Message Was Not Sent. Please Try Later Again"}
		,{999,"We Are Currently Working On The System. Please Try Later"}
	};

	/// <summary>
	/// Looks the code up in a table whose keys are boxed ints and returns its text. Any code not
	/// listed, such as 15, gets the fixed fallback string instead of an error.
	/// </summary>
	public static string getMessage(int code){
		if(messagecodes.ContainsKey(code)){
			return (string)messagecodes[code];
		}
		else{
				return "Undefine Error";
		}
	}
}
