using System.Collections.Generic;
using System.Text;

/// <summary>
/// Splits a battle script into lines of words: ';' ends a line, "//" starts a comment up to the end
/// of the text line, and a quoted text is one word (quotes removed, "" kept as an empty word).
/// </summary>
public class FightLexer {

	public List<string[]> Lines = new List<string[]>();

	public void run(string _script) {
		List<string> words = new List<string>();
		StringBuilder word = null;
		bool quote = false;
		for (int i = 0; i <= _script.Length; i++) {
			char c = i < _script.Length ? _script[i] : ';';
			if (quote) {
				if (c == '"') quote = false;
				else word.Append(c);
				continue;
			}
			if (c == '"') {
				quote = true;
				if (word == null) word = new StringBuilder();
				continue;
			}
			if (c == '/' && i + 1 < _script.Length && _script[i + 1] == '/') {
				int end = _script.IndexOf('\n', i);
				i = (end == -1 ? _script.Length : end) - 1;
				continue;
			}
			if (c == ';' || char.IsWhiteSpace(c)) {
				if (word != null) words.Add(word.ToString());
				word = null;
				if (c == ';' && words.Count > 0) {
					Lines.Add(words.ToArray());
					words.Clear();
				}
				continue;
			}
			if (word == null) word = new StringBuilder();
			word.Append(c);
		}
	}
}
