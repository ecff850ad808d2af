// A small replacement for the SimpleJSON library, which no registry here serves: only what the
// scripts call, with the parsing handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON {
	public static class JSON {
		/// <summary>
		/// Null for empty or non-JSON text.
		/// </summary>
		public static JSONNode Parse (string text) {
			try {
				return JSONNode.Wrap (JsonDocument.Parse (text).RootElement);
			} catch (JsonException) {
				return null;
			}
		}
	}

	public class JSONNode {
		protected JsonElement element;

		internal static JSONNode Wrap (JsonElement e) {
			return e.ValueKind == JsonValueKind.Array ? new JSONArray { element = e } : new JSONNode { element = e };
		}

		public JSONNode this [int i] { get { return Wrap (element [i]); } }
		public JSONNode this [string key] { get { return Wrap (element.GetProperty (key)); } }

		/// <summary>
		/// Of a number or a numeric string; 0 otherwise.
		/// </summary>
		public int AsInt { get { int.TryParse ((string)this, out var n); return n; } }

		public static implicit operator string (JSONNode node) {
			return node.element.ValueKind == JsonValueKind.String ? node.element.GetString () : node.element.GetRawText ();
		}
	}

	public class JSONArray : JSONNode {
		public int Count { get { return element.GetArrayLength (); } }
	}
}
