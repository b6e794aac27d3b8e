/*
 * Localization, LocalizedTexts and TermTable against a stand-in I2 source in English and French.
 */
using Il2CppI2.Loc;
using MelonLoader;
using SwarmKit.Data.Models;
using SwarmKit.Data.Services;
using Xunit;

namespace SwarmKit.Data.Tests;

public class LocalizationTests : World
{
	/// <summary>
	/// The first source, holding the three terms; the RegisterTerm test checks that new terms land
	/// here and not in a later source.
	/// </summary>
	private readonly LanguageSourceData _source;

	public LocalizationTests()
	{
		// The French name carries a code, which the GameLanguage test relies on being matched.
		_source = Source("English", "French [fr]");
		Term(_source, "Menu/Play", "Play", "Jouer");
		// The French cell is empty, for the fallback checks.
		Term(_source, "Menu/Blank", "Blank", "");
		Term(_source, "Hud/Score", "Score", "Points");
	}

	/// <summary>
	/// Reads a raw cell by column, bypassing Localization and its fallbacks; gives null when the
	/// term does not exist.
	/// </summary>
	private static string? Cell(string term, int column) => LocalizationManager.GetTermData(term)?.GetTranslation(column);

	[Fact]
	public void Get_reads_the_current_language_and_falls_back_when_missing_empty_or_failing()
	{
		LocalizationManager.CurrentLanguage = "French [fr]";

		Assert.Equal("Jouer", Localization.Get("Menu/Play"));
		// An empty translation counts as missing, so the fallback is returned.
		Assert.Equal("fallback", Localization.Get("Menu/Blank", "fallback"));
		// With no fallback given, a missing term returns its own key.
		Assert.Equal("Menu/Nothing", Localization.Get("Menu/Nothing"));
		// With no sources at all the lookup fails, and Get still returns the fallback instead of
		// throwing.
		LocalizationManager.Sources = null!;
		Assert.Equal("fallback", Localization.Get("Menu/Play", "fallback"));
	}

	[Fact]
	public void Languages_and_terms_read_the_tables_and_are_empty_on_failure()
	{
		Assert.Equal(new[] { "English", "French [fr]" }, Localization.Languages);
		Assert.Equal("English", Localization.CurrentLanguage);
		// Terms filters by category: Hud/Score is left out, and the order follows the source.
		Assert.Equal(new[] { "Menu/Play", "Menu/Blank" }, Localization.Terms("Menu"));
		Assert.Equal(3, Localization.Terms().Count);

		LocalizationManager.Sources = null!;
		// With no sources, both lists come back empty instead of throwing.
		Assert.Empty(Localization.Languages);
		Assert.Empty(Localization.Terms());
	}

	[Fact]
	public void RegisterTerm_fills_one_cell_per_language_and_keeps_an_existing_term()
	{
		// A second source, so the test can check that new terms go only to the first one.
		var second = Source("English");
		LocalizationManager.CurrentLanguage = "English";

		// Only French is given, so the English column gets the default text Hello.
		Assert.True(Localization.RegisterTerm("Mod/Hello", new Dictionary<string, string?> { ["French [fr]"] = "Bonjour" }, "Hello"));
		// The term already exists, so the call still reports success but keeps Bonjour.
		Assert.True(Localization.RegisterTerm("Mod/Hello", new Dictionary<string, string?> { ["French [fr]"] = "Salut" }));

		Assert.True(_source.ContainsTerm("Mod/Hello"));
		Assert.False(second.ContainsTerm("Mod/Hello"));
		Assert.Equal("Hello", Cell("Mod/Hello", 0));
		Assert.Equal("Bonjour", Cell("Mod/Hello", 1));
		// With no source to add to, registering fails.
		LocalizationManager.Sources.Clear();
		Assert.False(Localization.RegisterTerm("Mod/Other", new Dictionary<string, string?>()));
	}

	[Fact]
	public void RegisterTerm_by_GameLanguage_matches_a_language_name_with_a_code()
	{
		// GameLanguage.French is expected to match the language named French [fr], filling column
		// 1.
		Localization.RegisterTerm("Mod/Bye", new Dictionary<GameLanguage, string?> { [GameLanguage.French] = "Au revoir" }, "Bye");

		Assert.Equal(new[] { "Bye", "Au revoir" }, LocalizationManager.GetTermData("Mod/Bye").Languages);
	}

	[Fact]
	public void CopyTerm_copies_every_language_into_a_new_term()
	{
		Assert.True(Localization.CopyTerm("Menu/Play", "Mod/Play"));
		// A missing source term fails and creates no target term.
		Assert.False(Localization.CopyTerm("Menu/Nothing", "Mod/Nothing"));

		Assert.Equal(new[] { "Play", "Jouer" }, LocalizationManager.GetTermData("Mod/Play").Languages);
		Assert.Null(LocalizationManager.GetTermData("Mod/Nothing"));
	}

	[Fact]
	public void ForEachLanguage_visits_each_language_past_a_failure_and_restores_the_current_one()
	{
		var seen = new List<string>();

		Localization.ForEachLanguage(language =>
		{
			seen.Add(language + "=" + Localization.Get("Menu/Play"));
			// The throw on English must not stop the French visit, and Get inside the callback
			// reads the language being visited.
			if (language == "English") throw new InvalidOperationException("boom");
		});

		Assert.Equal(new[] { "English=Play", "French [fr]=Jouer" }, seen);
		Assert.Equal("English", Localization.CurrentLanguage);
	}

	[Fact]
	public void LocalizedTexts_registers_once_a_source_is_loaded_and_reads_in_the_live_language()
	{
		var texts = new Dictionary<string, (string English, string? French)> { ["Mod/Start"] = ("Start {0}", "Démarrer {0}"), ["Mod/Quit"] = ("Quit", null) };
		var sources = LocalizationManager.Sources;
		// An empty source list means not Ready, so the first Register is expected to add nothing.
		LocalizationManager.Sources = new();
		Assert.False(LocalizedTexts.Ready);
		LocalizedTexts.Register(texts);
		LocalizationManager.Sources = sources;
		Assert.Null(LocalizationManager.GetTermData("Mod/Start"));

		LocalizedTexts.Register(texts);

		// Format fills {0} with 2 in the current English text.
		Assert.Equal("Start 2", LocalizedTexts.Format("Mod/Start", "?", 2));
		// Quit has no French text, so its English text is written into the French column.
		Assert.Equal("Quit", Cell("Mod/Quit", 1));
		Assert.False(LocalizedTexts.IsFrench);
		// Pick returns its first argument while the language is not French.
		Assert.Equal("en", LocalizedTexts.Pick("en", "fr"));
		LocalizationManager.CurrentLanguage = "French [fr]";
		Assert.Equal("Démarrer {0}", LocalizedTexts.Get("Mod/Start", "?"));
		Assert.Equal("Fallback", LocalizedTexts.Get("Mod/Missing", "Fallback"));
		// After switching to the exact name French, IsFrench turns true and Pick returns its
		// French argument.
		LocalizationManager.CurrentLanguage = "French";
		Assert.True(LocalizedTexts.IsFrench);
		Assert.Equal("fr", LocalizedTexts.Pick("en", "fr"));
	}

	[Fact]
	public void RegisterPreferences_registers_the_category_its_groups_and_the_entries_with_a_French_text()
	{
		var category = MelonPreferences.CreateCategory("Swarm", "Swarm options");
		category.CreateEntry("Speed", 1f, "Speed", "How fast");
		category.CreateEntry("Hidden", true);

		LocalizedTexts.RegisterPreferences(category, "Options de l'essaim",
			new Dictionary<string, (string Name, string Description)> { ["Speed"] = ("Vitesse", "À quelle vitesse") },
			new Dictionary<string, string> { ["Display"] = "Affichage" });

		// Terms are keyed Mods/<category>/Name, Mods/<category>/<entry>/Name or /Description, and
		// Mods/<category>/Group/<group>; the English text comes from the category and entry texts.
		Assert.Equal("Swarm options", Localization.Get("Mods/Swarm/Name"));
		Assert.Equal("How fast", Localization.Get("Mods/Swarm/Speed/Description"));
		LocalizationManager.CurrentLanguage = "French [fr]";
		Assert.Equal("Options de l'essaim", Localization.Get("Mods/Swarm/Name"));
		Assert.Equal("Vitesse", Localization.Get("Mods/Swarm/Speed/Name"));
		Assert.Equal("Affichage", Localization.Get("Mods/Swarm/Group/Display"));
		// Hidden has no French text in the map and so is expected to get no term.
		Assert.Null(LocalizationManager.GetTermData("Mods/Swarm/Hidden/Name"));
	}

	[Fact]
	public void TermTable_captures_every_term_in_every_language_and_restores_the_language()
	{
		LocalizationManager.CurrentLanguage = "French [fr]";

		// Loading reads every language, yet the current language is expected to be French [fr]
		// again afterwards.
		var table = TermTable.Load();

		Assert.Equal("French [fr]", Localization.CurrentLanguage);
		Assert.Equal(3, table.Count);
		Assert.Equal(new Dictionary<string, string?> { ["English"] = "Play", ["French [fr]"] = "Jouer" }, table.For("Menu/Play"));
		// An empty cell is stored as null, while the term itself is still present.
		Assert.Null(table.For("Menu/Blank")!["French [fr]"]);
		Assert.Null(table.For("Menu/Nothing"));
		Assert.True(table.Contains("Hud/Score"));
		// FirstExisting returns the first key the table holds, skipping the missing one before it.
		Assert.Equal("Hud/Score", table.FirstExisting("Menu/Nothing", "Hud/Score", "Menu/Play"));
		Assert.Null(table.FirstExisting("Menu/Nothing"));
	}
}
