/*
 * Wraps the static I2 LocalizationManager so that lookups fall back instead of throwing, and
 * language and term lists turn failures into empty results. Writes add terms to the first loaded
 * source only, filling one cell per language column matched by language name. CopyTerm reads an
 * existing term into that same shape and hands it to RegisterTerm. ForEachLanguage switches the
 * global current language, so any translation read during its callback sees that language.
 */
using Il2CppI2.Loc;
using SwarmKit.Data.Models;
using SwarmKit.Services;

namespace SwarmKit.Data.Services;

/// <summary>Access to the game's I2 Localization tables.</summary>
public static class Localization
{
	/// <summary>Translation of a term for the current language; if missing, `fallback` (or the term).</summary>
	public static string Get(string term, string? fallback = null)
	{
		try
		{
			// A term that exists but has an empty text counts as missing. Any exception is logged
			// at debug level, so the caller always gets a string back.
			if (LocalizationManager.TryGetTranslation(term, out var value, true, 0, true, false, null, null, true) && !string.IsNullOrEmpty(value))
				return value;
		}
		catch (Exception ex) { SwarmKitLog.Debug($"GetTranslation('{term}') failed: {ex.Message}"); }
		return fallback ?? term;
	}

	/// <summary>Title of a spot type in the current language.</summary>
	public static string? SpotTitle(int spotType) => Get($"IngameMenus/Spots/TITLE_{spotType:00}");

	/// <summary>PlayerTech name in the current language, the term itself if missing.</summary>
	public static string? PlayerTechName(int id) => Get(GameTerms.PlayerTechName(id));

	/// <summary>Kudos description in the current language, the term itself if missing.</summary>
	public static string? KudoDescription(int id) => Get(GameTerms.KudoDescription(id));

	public static IReadOnlyList<string> Languages
	{
		get
		{
			// Any failure gives an empty list, so callers that loop over it simply do nothing.
			try { return LocalizationManager.GetAllLanguages(true).ToManaged(); }
			catch { return Array.Empty<string>(); }
		}
	}

	public static string CurrentLanguage
	{
		get
		{
			// A null language and an exception both read as "", which ForEachLanguage treats as
			// nothing to restore.
			try { return LocalizationManager.CurrentLanguage ?? ""; }
			catch { return ""; }
		}
	}

	/// <summary>All terms of the language source (optionally filtered by category prefix).</summary>
	public static IReadOnlyList<string> Terms(string? category = null)
	{
		try { return LocalizationManager.GetTermsList(category).ToManaged(); }
		catch { return Array.Empty<string>(); }
	}

	/// <summary>Adds a new term in the game's translation table (I2 main source).</summary>
	/// <param name="translations">Translation per language NAME (e.g. "French", keys of GetAllLanguages: "English"/"French"/"Deutsch"...).
	///                            Missing languages → <paramref name="fallback"/> (or the term). Idempotent.</param>
	public static bool RegisterTerm(string term, IReadOnlyDictionary<string, string?> translations, string? fallback = null)
	{
		try
		{
			var sources = LocalizationManager.Sources;
			if (sources is null || sources.Count == 0)
			{
				SwarmKitLog.Warn($"No I2 source loaded: term '{term}' not registered.");
				return false;
			}

			var source = sources[0]; // main source
			// An existing term is left untouched and reported as success, so a second call with
			// different texts changes nothing.
			if (source.ContainsTerm(term))
			{
				SwarmKitLog.Debug($"Term '{term}' already present.");
				return true;
			}

			var addedTerm = source.AddTerm(term, eTermType.Text, true);
			if (addedTerm is null)
			{
				SwarmKitLog.Warn($"AddTerm('{term}') returned null.");
				return false;
			}

			var languages = source.mLanguages; // languages of this source (index = column)
			var fallbackValue = fallback ?? term;
			// Cell i of the new term lines up with language i of the source. A language absent
			// from translations gets the fallback, but one present with a null value writes null.
			for (var i = 0; i < languages.Count; i++)
			{
				var name = languages[i].Name;
				addedTerm.SetTranslation(i, translations.TryGetValue(name, out var translated) ? translated : fallbackValue, null);
			}

			SwarmKitLog.Debug($"Term '{term}' registered ({languages.Count} languages).");
			return true;
		}
		catch (Exception ex)
		{
			SwarmKitLog.Error($"Registering term '{term}'", ex);
			return false;
		}
	}

	/// <summary>Copies the translations of an existing term (game or other mod) into a new term.</summary>
	public static bool CopyTerm(string source, string target)
	{
		try
		{
			var sources = LocalizationManager.Sources;
			if (sources is null || sources.Count == 0) return false;
			var sourceData = LocalizationManager.GetTermData(source);
			if (sourceData is null) return false;

			var langs = sources[0].mLanguages;
			var translations = new Dictionary<string, string?>();
			for (var i = 0; i < langs.Count; i++)
				translations[langs[i].Name] = sourceData.GetTranslation(i, null, false) ?? "";
			// The first language's text is passed as the fallback; for example, with English
			// listed first, that is the English text.
			return RegisterTerm(target, translations, langs.Count > 0 ? translations[langs[0].Name] : null);
		}
		catch (Exception ex)
		{
			SwarmKitLog.Error($"Copying term '{source}' to '{target}'", ex);
			return false;
		}
	}

	/// <summary>Same as <see cref="RegisterTerm(string,IReadOnlyDictionary{string,string?},string?)"/> but
	/// keyed by <see cref="GameLanguage"/> instead of the I2 language name.</summary>
	public static bool RegisterTerm(string term, IReadOnlyDictionary<GameLanguage, string?> translations, string? fallback = null) =>
		RegisterTerm(term, translations.ToDictionary(p => LanguageName(p.Key), p => p.Value), fallback);

	private static string LanguageName(GameLanguage language)
	{
		var name = language.ToString();
		// I2 languages are "English"/"French"/... possibly followed by a language code.
		return Languages.FirstOrDefault(l => l.Split(' ')[0] == name) ?? name;
	}

	/// <summary>Executes <paramref name="action"/> for each language of the game (useful to pre-build
	/// translated assets), then restores the language in use.</summary>
	public static void ForEachLanguage(Action<string> action)
	{
		var original = CurrentLanguage;
		try
		{
			foreach (var language in Languages)
			{
				try
				{
					LocalizationManager.CurrentLanguage = language;
					action(language);
				}
				catch (Exception ex) { SwarmKitLog.Error($"Processing language '{language}'", ex); }
			}
		}
		finally
		{
			// When the starting language was unknown, the game stays on the last language visited.
			if (!string.IsNullOrEmpty(original))
				try { LocalizationManager.CurrentLanguage = original; }
				catch (Exception ex) { SwarmKitLog.Error($"Restoring language '{original}'", ex); }
		}
	}
}
