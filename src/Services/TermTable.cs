/*
 * Takes a snapshot of the whole translation table. Load visits every language once through
 * Localization.ForEachLanguage and reads every term in it, filling one row per term with one cell
 * per language. Afterwards For turns a row back into a dictionary keyed by language without
 * touching I2 again.
 */
namespace SwarmKit.Data.Services;

/// <summary>A game's entire translation table, captured once: every term's text in every language.
/// Loading walks the languages and the terms once; every later reference is a dictionary read.</summary>
public sealed class TermTable
{
	private readonly IReadOnlyList<string> _languages;
	private readonly Dictionary<string, string?[]> _values;

	private TermTable(IReadOnlyList<string> languages, Dictionary<string, string?[]> values)
	{
		_languages = languages;
		_values = values;
	}

	public IReadOnlyList<string> Languages => _languages;

	public int Count => _values.Count;

	/// <summary>Reads every term of every language. The game's current language is restored afterwards.</summary>
	public static TermTable Load()
	{
		var languages = Localization.Languages;
		var terms = Localization.Terms();
		var values = new Dictionary<string, string?[]>(terms.Count, StringComparer.Ordinal);
		foreach (var term in terms) values[term] = new string?[languages.Count];
		var index = 0;
		Localization.ForEachLanguage(language =>
		{
			// The language list is read again inside ForEachLanguage, so the running position is
			// trusted only when the names agree. Otherwise the column is searched, and a language
			// not in the first list is skipped.
			var column = index < languages.Count && languages[index] == language ? index : IndexOf(languages, language);
			index++;
			if (column < 0) return;
			foreach (var term in terms)
			{
				// The "" fallback makes a missing translation read as empty, and an empty read is
				// stored as null.
				var translation = Localization.Get(term, "");
				values[term][column] = translation.Length == 0 ? null : translation;
			}
		});
		return new TermTable(languages, values);
	}

	private static int IndexOf(IReadOnlyList<string> list, string value)
	{
		for (var i = 0; i < list.Count; i++) if (list[i] == value) return i;
		return -1;
	}

	public bool Contains(string term) => term is not null && _values.ContainsKey(term);

	/// <summary>The term's texts keyed by I2 language name ("English", "French", ...); null when the table
	/// has no such term. Empty cells read back as null.</summary>
	public Dictionary<string, string?>? For(string term)
	{
		if (term is null || !_values.TryGetValue(term, out var row)) return null;
		// A fresh dictionary is built on every call, so callers may change it without affecting
		// the table.
		var map = new Dictionary<string, string?>(_languages.Count);
		for (var i = 0; i < _languages.Count; i++) map[_languages[i]] = row[i];
		return map;
	}

	/// <summary>First term among <paramref name="candidates"/> the table has; null when none does.</summary>
	public string? FirstExisting(params string[] candidates) => candidates.FirstOrDefault(Contains);
}
