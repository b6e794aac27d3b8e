/*
 * Extracts the game's full data as JSON, one file per extract model, through ExtractSection: each
 * section reads its source through GameDb, writes nothing and reports false while that source
 * isn't loaded, and otherwise writes its rows with ExtractFormat.Options. The translation table is
 * loaded once, before the first section that needs it, and shared by all of them. A section that
 * throws is marked Failed and the others still run.
 */
using System.Collections;
using System.Text.Json;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using SwarmKit.Data.Models;
using SwarmKit.Services;
using static Il2CppContent.Scripts.Data_Management.StatusConditions.StatusConditionSo;

namespace SwarmKit.Data.Services;

/// <summary>
/// Dumps every table of the game through the extract models. A section whose table isn't loaded
/// yet stays Pending and writes no file.
/// </summary>
public static class Extractor
{
    /// <summary>
    /// Extract every section into <paramref name="directory"/> (by default an Extract subfolder of
    /// <see cref="Exporter.CreateOutputDirectory"/>) and return the written paths in section order.
    /// </summary>
    public static IReadOnlyList<string> ExtractAll(string? directory = null)
    {
        var folder = directory ?? Exporter.CreateOutputDirectory("Extract");
        Directory.CreateDirectory(folder);
        var written = new List<string>();
        TermTable terms = null!;

        // A null source or an empty list means the table isn't loaded yet.
        bool Write(string name, object? value)
        {
            if (value is null or ICollection { Count: 0 }) return false;
            var path = Path.Combine(folder, name + ".json");
            File.WriteAllText(path, JsonSerializer.Serialize(value, ExtractFormat.Options));
            written.Add(path);
            return true;
        }

        ExtractSection Section(string name, bool needsTerms, Func<object?> rows) => new(name, needsTerms, () => Write(name, rows()));

        var sections = new[]
        {
            Section("Enemies", true, () => GameDb.AllEnemies.Select(t => new EnemyExtract(t, terms)).ToList()),
            Section("Playables", true, () => GameDb.AllPlayables.Select(t => new PlayableExtract(t, terms)).ToList()),
            Section("PlayerTechs", true, () => GameDb.AllPlayerTechs.Select(t => new PlayerTechExtract(t, terms)).ToList()),
            Section("EnemyTechs", true, () => GameDb.AllEnemyTechs.Select(t => new EnemyTechExtract(t, terms)).ToList()),
            Section("Gears", true, () => GameDb.AllGears.Select(g => new GearExtract(g, terms)).ToList()),
            Section("Glitches", true, () => GameDb.AllGlitches.Select(g => new GlitchExtract(g, terms)).ToList()),
            Section("Glossary", true, () => GameDb.AllGlossaryTerms.Select(g => new GlossaryExtract(g, terms)).ToList()),
            Section("Kudos", true, () => GameDb.AllKudos.Select(k => new KudoExtract(k, terms)).ToList()),
            Section("Recipes", false, () => GameDb.AllRecipes.Select(r => new RecipeExtract(r)).ToList()),
            Section("Stages", false, () => GameDb.AllStages.Select(s => new StageLog(s)).ToList()),
            Section("Difficulty", true, () => GameDb.DifficultyData is { } data
                ? new DifficultyExtract(data, GameDb.Challenges!, GameDb.AllStages, terms) : null),
            Section("Elements", true, () => GameDb.AllElements.Select(e => new ElementExtract(e, terms)).ToList()),
            Section("ElementTable", false, () => GameDb.Elements?.elementTable is { } table ? new ElementTableExtract(table) : null),
            Section("StatusConditions", true, () => GameDb.AllStatusConditions.Select(s => new StatusConditionExtract(s, terms)).ToList()),
            Section("StatusResolutions", false, () => GameDb.StatusConditions?.statusConditionTable is { } table
                ? Enum.GetValues<StatusConditionType>().SelectMany(current => Enum.GetValues<StatusConditionType>()
                    .Select(incoming => new StatusResolutionExtract(current, incoming, table.GetResolution(current, incoming)))).ToList()
                : null),
            Section("Traits", true, () => GameDb.AllTraits.Select(t => new TraitExtract(t, terms)).ToList()),
            Section("TemtemNames", true, () => Enum.GetValues<TemEnum>().Select(t => new TemtemNameExtract(t, terms)).ToList()),
        };

        foreach (var section in sections)
        {
            if (section.NeedsTerms) terms ??= TermTable.Load();
            try
            {
                section.State = section.Run() ? SectionState.Done : SectionState.Pending;
                if (section.State == SectionState.Pending) SwarmKitLog.Warn(section.Name + ": no data — is the game loaded?");
            }
            catch (Exception e)
            {
                section.State = SectionState.Failed;
                SwarmKitLog.Error("Extracting " + section.Name, e);
            }
        }

        SwarmKitLog.Info($"Extract finished: {Count(SectionState.Done)} done, {Count(SectionState.Pending)} pending, "
            + $"{Count(SectionState.Failed)} failed, {written.Count} files in {folder}");
        return written;

        int Count(SectionState state) => sections.Count(s => s.State == state);
    }
}
