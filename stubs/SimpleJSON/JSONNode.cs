// Stand-in for the SimpleJSON library's JSONNode: Parse hands the text on to System.Text.Json, and
// the indexers and Value read back what was parsed.
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		private JsonElement element;

		private JSONNode(JsonElement element)
		{
			this.element = element;
		}

		/// <summary>
		/// Throws a JsonException for text that is not JSON.
		/// </summary>
		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument document = JsonDocument.Parse(aJSON))
			{
				return new JSONNode(document.RootElement.Clone());
			}
		}

		public JSONNode this[string aKey] { get { return new JSONNode(element.GetProperty(aKey)); } }

		public JSONNode this[int aIndex] { get { return new JSONNode(element[aIndex]); } }

		public string Value
		{
			get { return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText(); }
		}
	}
}
