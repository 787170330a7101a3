// Stand-in for the SimpleJSON script library, which no package registry serves: the members the game's
// scripts call, with the parsing handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse (string text)
		{
			return new JSONNode (JsonDocument.Parse (text).RootElement);
		}
	}

	/// <summary>A value of the parsed text; a key it doesn't hold reads as an empty node.</summary>
	public class JSONNode
	{
		readonly JsonElement element;

		internal JSONNode (JsonElement element)
		{
			this.element = element;
		}

		public JSONNode this [string key] {
			get {
				JsonElement child = default(JsonElement);
				if (element.ValueKind == JsonValueKind.Object)
					element.TryGetProperty (key, out child);
				return new JSONNode (child);
			}
		}

		string Value {
			get {
				if (element.ValueKind == JsonValueKind.String)
					return element.GetString ();
				return element.ValueKind == JsonValueKind.Undefined ? null : element.GetRawText ();
			}
		}

		public bool AsBool { get { return bool.TryParse (Value, out bool value) && value; } }
		public int AsInt { get { return int.TryParse (Value, out int value) ? value : 0; } }

		public static implicit operator string (JSONNode node)
		{
			return node.Value;
		}
	}
}
