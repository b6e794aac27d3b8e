/*
 * Registers a mod's own terms, with English as the fallback for every language and an optional
 * French text, and reads them back in the live language. Registration does nothing until I2 has a
 * source loaded, so it must run after the game's localization is up. Reads work at any time and
 * fall back to the English text.
 */
using System.Globalization;
using Il2CppI2.Loc;
using SwarmKit.Data.Models;
using SwarmKit.Services;

namespace SwarmKit.Data.Services;

/// <summary>Helpers for a mod's localized texts: registers its UI strings and resolves the live language.</summary>
public static class LocalizedTexts
{
	public static bool Ready
	{
		get
		{
			try { return LocalizationManager.Sources is { Count: > 0 }; }
			catch (Exception ex) { SwarmKitLog.Debug($"I2 sources: {ex.Message}"); return false; }
		}
	}

	/// <summary>Registers a table of terms in the game's localization; fallbacks are the English strings.</summary>
	public static void Register(IReadOnlyDictionary<string, (string English, string? French)> texts)
	{
		ArgumentNullException.ThrowIfNull(texts);
		// Returns quietly when no source is loaded, but the null check above still throws first.
		if (!Ready) return;
		foreach (var (term, (english, french)) in texts) Add(term, english, french);
	}

	/// <summary>Text for a declared term, resolved in the game's live language.</summary>
	public static string Get(string term, string english) => Localization.Get(term, english);

	/// <summary>Text chosen by language: the French one when the game is in French, otherwise English.</summary>
	public static string Pick(string english, string french) => IsFrench ? french : english;

	/// <summary>
	/// Exact comparison, so a French language whose I2 name carries a suffix reads as not French.
	/// </summary>
	public static bool IsFrench => Localization.CurrentLanguage == "French";

	/// <summary>A localized format string, formatted in the current culture; <paramref name="english"/> is the fallback.</summary>
	public static string Format(string term, string english, params object?[] args) =>
		string.Format(CultureInfo.CurrentCulture, Get(term, english), args);

	private static readonly IReadOnlyDictionary<string, string> NoGroup = new Dictionary<string, string>();

	/// <summary>Registers a preferences category, its groups and its entries in the game's localization, so they
	/// follow the game's language. The English texts come from the category itself;
	/// <paramref name="frenchName"/>, <paramref name="french"/> and <paramref name="frenchGroups"/> give the French ones.
	/// Entries missing from <paramref name="french"/> are skipped.</summary>
	public static void RegisterPreferences(MelonLoader.MelonPreferences_Category category, string frenchName,
		IReadOnlyDictionary<string, (string Name, string Description)> french,
		IReadOnlyDictionary<string, string>? frenchGroups = null)
	{
		ArgumentNullException.ThrowIfNull(category);
		ArgumentNullException.ThrowIfNull(french);
		if (!Ready) return;
		// For a category "Foo" with entry "Speed", the keys are "Mods/Foo/Speed/Name" and
		// "Mods/Foo/Speed/Description", and the category's own name is "Mods/Foo/Name".
		var prefix = "Mods/" + category.Identifier;
		foreach (var (group, groupFrench) in frenchGroups ?? NoGroup)
			Add(prefix + "/Group/" + group, group, groupFrench);
		foreach (var entry in category.Entries)
		{
			// An entry with no French text is not registered at all, not even in English.
			if (!french.TryGetValue(entry.Identifier, out var texts)) continue;
			Add(prefix + "/" + entry.Identifier + "/Name", entry.DisplayName ?? entry.Identifier, texts.Name);
			Add(prefix + "/" + entry.Identifier + "/Description", entry.Description ?? "", texts.Description);
		}
		Add(prefix + "/Name", category.DisplayName ?? category.Identifier, frenchName);
	}

	private static void Add(string term, string english, string? french) =>
		Localization.RegisterTerm(term, new Dictionary<GameLanguage, string?> { [GameLanguage.French] = french ?? english }, english);
}
