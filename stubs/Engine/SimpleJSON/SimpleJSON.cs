// Stand-in for the SimpleJSON library: JSON tree, parser and printer; missing keys read as null and are created on write.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SimpleJSON {
	public class JSONNode {
		public virtual JSONNode this[string key] { get { return new JSONMissing(this, key, 0); } set { } }
		public virtual JSONNode this[int index] { get { return new JSONMissing(this, null, index); } set { } }
		public virtual string Value { get { return ""; } }
		public virtual int Count { get { return 0; } }
		public virtual IEnumerable<JSONNode> Childs { get { return new JSONNode[0]; } }
		internal virtual bool IsMissing { get { return false; } }
		internal virtual void SetText (string text) { }
		public override string ToString () { return "JSONNode"; }

		public double AsDouble {
			get { double d; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0; }
			set { SetText(value.ToString(CultureInfo.InvariantCulture)); }
		}
		public int AsInt { get { return (int)AsDouble; } set { SetText(value.ToString(CultureInfo.InvariantCulture)); } }
		public float AsFloat { get { return (float)AsDouble; } set { SetText(value.ToString(CultureInfo.InvariantCulture)); } }
		/// <summary>
		/// Text that bool.TryParse rejects falls back to its number, so "0" and "abc" read false
		/// and "2" reads true. SimpleJSON gives true for every non-empty text that is not a bool
		/// word.
		/// </summary>
		public bool AsBool { get { bool b; return bool.TryParse(Value, out b) ? b : AsDouble != 0; } set { SetText(value ? "true" : "false"); } }
		public JSONArray AsArray { get { return this as JSONArray; } }

		public static implicit operator JSONNode (string s) { return new JSONData(s); }
		public static implicit operator string (JSONNode d) { return d == null ? null : d.Value; }
		public static bool operator == (JSONNode a, object b) {
			if (ReferenceEquals(a, b)) return true;
			if (ReferenceEquals(b, null)) return a.IsMissing;
			return ReferenceEquals(a, null) && b is JSONNode && ((JSONNode)b).IsMissing;
		}
		public static bool operator != (JSONNode a, object b) { return !(a == b); }

		internal static string Quote (string s) {
			StringBuilder sb = new StringBuilder("\"");
			foreach (char c in s) {
				switch (c) {
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				case '\b': sb.Append("\\b"); break;
				case '\f': sb.Append("\\f"); break;
				default: if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c); break;
				}
			}
			return sb.Append('"').ToString();
		}

		public static JSONNode Parse (string aJSON) { int i = 0; return ParseValue(aJSON, ref i); }

		static char Peek (string s, ref int i) {
			while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
			if (i >= s.Length) throw new FormatException("JSON: unexpected end");
			return s[i];
		}
		static void Expect (string s, ref int i, char c) {
			if (Peek(s, ref i) != c) throw new FormatException("JSON: expected '" + c + "' at " + i);
			i++;
		}
		static JSONNode ParseValue (string s, ref int i) {
			char c = Peek(s, ref i);
			if (c == '{') {
				JSONClass o = new JSONClass();
				i++;
				if (Peek(s, ref i) == '}') { i++; return o; }
				do {
					string k = ParseString(s, ref i);
					Expect(s, ref i, ':');
					o[k] = ParseValue(s, ref i);
				} while (Peek(s, ref i) == ',' && ++i > 0);
				Expect(s, ref i, '}');
				return o;
			}
			if (c == '[') {
				JSONArray a = new JSONArray();
				i++;
				if (Peek(s, ref i) == ']') { i++; return a; }
				do { a.Add(ParseValue(s, ref i)); } while (Peek(s, ref i) == ',' && ++i > 0);
				Expect(s, ref i, ']');
				return a;
			}
			if (c == '"') return new JSONData(ParseString(s, ref i));
			int st = i;
			while (i < s.Length && ",:]} \t\r\n".IndexOf(s[i]) < 0) i++;
			if (i == st) throw new FormatException("JSON: unexpected '" + c + "' at " + i);
			return new JSONData(s.Substring(st, i - st));
		}
		static string ParseString (string s, ref int i) {
			Expect(s, ref i, '"');
			StringBuilder sb = new StringBuilder();
			while (true) {
				if (i >= s.Length) throw new FormatException("JSON: unterminated string");
				char c = s[i++];
				if (c == '"') return sb.ToString();
				if (c != '\\') { sb.Append(c); continue; }
				c = s[i++];
				switch (c) {
				case 'n': sb.Append('\n'); break;
				case 'r': sb.Append('\r'); break;
				case 't': sb.Append('\t'); break;
				case 'b': sb.Append('\b'); break;
				case 'f': sb.Append('\f'); break;
				case 'u': sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber)); i += 4; break;
				default: sb.Append(c); break;
				}
			}
		}
	}

	// What a missing key or index reads as: compares == null until written through, then becomes the created node.
	internal class JSONMissing : JSONNode {
		JSONNode parent, made;
		string key;
		int index;
		public JSONMissing (JSONNode parent, string key, int index) { this.parent = parent; this.key = key; this.index = index; }
		JSONNode Make (JSONNode n) {
			if (made == null) {
				made = n;
				if (key != null) parent[key] = n; else parent[index] = n;
			}
			return made;
		}
		public override JSONNode this[string k] { get { return made != null ? made[k] : base[k]; } set { Make(new JSONClass())[k] = value; } }
		public override JSONNode this[int i] { get { return made != null ? made[i] : base[i]; } set { Make(new JSONArray())[i] = value; } }
		public override string Value { get { return made != null ? made.Value : ""; } }
		public override int Count { get { return made != null ? made.Count : 0; } }
		public override IEnumerable<JSONNode> Childs { get { return made != null ? made.Childs : base.Childs; } }
		internal override bool IsMissing { get { return made == null; } }
		internal override void SetText (string text) { Make(new JSONData(text)).SetText(text); }
		public override string ToString () { return made != null ? made.ToString() : ""; }
	}

	public class JSONData : JSONNode {
		string m_Data;
		public JSONData (string aData) { m_Data = aData; }
		public override string Value { get { return m_Data; } }
		internal override void SetText (string text) { m_Data = text; }
		public override string ToString () { return Quote(m_Data); }
	}

	public class JSONArray : JSONNode, IEnumerable {
		List<JSONNode> m_List = new List<JSONNode>();
		public override JSONNode this[int index] {
			get { return index >= 0 && index < m_List.Count ? m_List[index] : base[index]; }
			set { if (index >= 0 && index < m_List.Count) m_List[index] = value; else m_List.Add(value); }
		}
		public override int Count { get { return m_List.Count; } }
		public override IEnumerable<JSONNode> Childs { get { return m_List.ToArray(); } }
		public void Add (JSONNode aItem) { m_List.Add(aItem); }
		public JSONNode Remove (int index) {
			if (index < 0 || index >= m_List.Count) return null;
			JSONNode n = m_List[index];
			m_List.RemoveAt(index);
			return n;
		}
		public JSONNode Remove (JSONNode aNode) { m_List.Remove(aNode); return aNode; }
		public IEnumerator GetEnumerator () { return m_List.GetEnumerator(); }
		public override string ToString () { return "[ " + string.Join(", ", m_List) + " ]"; }
	}

	public class JSONClass : JSONNode {
		// Only added to or overwritten, never removed from, so it enumerates in insertion order.
		public Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();
		public override JSONNode this[string key] {
			get { JSONNode n; return m_Dict.TryGetValue(key, out n) ? n : base[key]; }
			set { m_Dict[key] = value; }
		}
		public override JSONNode this[int index] {
			get { return index >= 0 && index < m_Dict.Count ? m_Dict.Values.ElementAt(index) : base[index]; }
			// An index past the end adds a key spelled as that number: on an empty object, o[2] =
			// x stores x under "2". SimpleJSON ignores such a write. A missing index read from an
			// object and then written through also ends here.
			set { m_Dict[index >= 0 && index < m_Dict.Count ? m_Dict.Keys.ElementAt(index) : index.ToString()] = value; }
		}
		public override int Count { get { return m_Dict.Count; } }
		public override IEnumerable<JSONNode> Childs { get { return m_Dict.Values.ToArray(); } }
		public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator () { return m_Dict.GetEnumerator(); }
		public override string ToString () {
			return "{" + string.Join(", ", m_Dict.Select(kv => Quote(kv.Key) + ":" + kv.Value.ToString())) + "}";
		}
	}

	public static class JSON {
		public static JSONNode Parse (string aJSON) { return JSONNode.Parse(aJSON); }
	}
}
