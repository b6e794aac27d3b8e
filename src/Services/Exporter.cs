/*
 * Writes the game's content catalogs and translation tables as indented JSON into a per-version
 * folder under Documents, adding a timestamped subfolder when that folder already exists.
 * ExportContent resolves the folder, then the category helpers project each catalog into anonymous
 * rows and pass them to Export, which skips empty lists, writes through Write and collects the
 * written paths. ExportTranslations builds one column of texts per term with one entry per
 * language, then writes the language list beside it. Write is the single place that adds the .json
 * suffix and serializes with the shared options.
 */
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using SwarmKit.Data.Models;
using SwarmKit.Services;

namespace SwarmKit.Data.Services;

/// <summary>
/// Dumps the game's data (enemies, playables, player techs, kudos, recipes, stages) and its
/// translation tables as JSON files.
///
/// When a category has no data yet (game still on the menu), that category's file is skipped
/// with a warning.
/// </summary>
public static class Exporter
{
    /// <summary>
    /// <c>Documents/TemtemSwarm Modding/&lt;game version&gt;</c>; when that folder already exists,
    /// a <c>&lt;yyyy-MM-dd HH-mm-ss&gt;</c> subfolder of it. An optional subfolder goes below.
    /// </summary>
    public static string CreateOutputDirectory(string? subFolder = null)
    {
        // Every later path hangs off the running game's version, so exports from different game
        // versions never share a folder.
        var root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "TemtemSwarm Modding", UnityEngine.Application.version);
        if (Directory.Exists(root))
        {
            // For example, a second export of the same version at 14:05:09 goes to "2024-01-02
            // 14-05-09" inside it; two calls within one second resolve to the same folder.
            root = Path.Combine(root, DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss", CultureInfo.InvariantCulture));
        }
        if (subFolder != null)
        {
            root = Path.Combine(root, subFolder);
        }

        // Creates every missing parent and does nothing if the folder is already there.
        Directory.CreateDirectory(root);
        return root;
    }

    /// <summary>
    /// JSON emit options; pretty and human-inspectable. The non-safe encoder keeps apostrophes
    /// and non-ASCII intact.
    /// </summary>
    private static readonly JsonSerializerOptions Options = new()
    {
        WriteIndented = true,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    /// <summary>
    /// Write any value as <c>{directory}/{fileName}.json</c>. The suffix is enforced here
    /// rather than left to callers.
    /// </summary>
    public static string Write<T>(string directory, string fileName, T value)
    {
        Directory.CreateDirectory(directory);
        // The check ignores case, so "Enemies" becomes "Enemies.json" while "a.JSON" is kept as
        // given.
        if (!fileName.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
        {
            fileName += ".json";
        }

        var path = Path.Combine(directory, fileName);
        // An existing file at this path is overwritten.
        File.WriteAllText(path, JsonSerializer.Serialize(value, Options));
        SwarmKitLog.Debug("written: " + path);
        return path;
    }

    /// <summary>Every value of one of the game's plain enums, named.</summary>
    public static string ExportEnum<TEnum>(string directory) where TEnum : struct, Enum
    {
        var name = typeof(TEnum).Name;
        // Convert.ToInt32 throws OverflowException for an enum value outside the int range, such
        // as a large uint or long member.
        var values = Enum.GetValues<TEnum>()
            .Select(v => new EnumValue(Convert.ToInt32(v, CultureInfo.InvariantCulture), v.ToString(), name))
            .ToList();
        return Write(directory, name, values);
    }

    /// <summary>
    /// Export every category into <paramref name="directory"/>. Categories whose backing data
    /// isn't available yet are skipped with a warning rather than failing the whole run.
    /// </summary>
    public static IReadOnlyList<string> ExportContent(string? directory = null)
    {
        // A null directory creates a new output folder on each call.
        directory ??= CreateOutputDirectory();
        var written = new List<string>();

        // The returned list follows this call order, and a skipped category leaves no entry in it.
        ExportTems(directory, written);
        ExportCatalogs(directory, written);

        SwarmKitLog.Info($"Export finished: {written.Count} files in {directory}");
        return written;
    }

    /// <summary>
    /// Enemies and playables as flat rows.
    /// </summary>
    private static void ExportTems(string directory, List<string> written)
    {
        // ToList<object> gives Export one list type; System.Text.Json serializes object elements
        // by their runtime type, so each anonymous row's properties are still written.
        Export(directory, written, "Enemies", GameDb.AllEnemies
            .Select(t => new
            {
                t.ID,
                t.Name,
                Category = t.category.ToString(),
                t.IsBoss,
                t.IsMelee,
                t.IsArcher,
                t.IsHealer,
                t.IsTank,
            }).ToList<object>());

        Export(directory, written, "Playables", GameDb.AllPlayables
            .Select(t => new
            {
                t.ID,
                t.Name,
                t.evolutionLevel,
                t.maxLevelReached,
            }).ToList<object>());
    }

    /// <summary>
    /// The small catalogs as flat rows.
    /// </summary>
    private static void ExportCatalogs(string directory, List<string> written)
    {
        Export(directory, written, "PlayerTechs", GameDb.AllPlayerTechs
            .Select(t => new { t.ID, t.Name, LocalizedName = Localization.PlayerTechName(t.ID), t.isActive, t.isSynergy })
            .ToList<object>());
        Export(directory, written, "Kudos", GameDb.AllKudos
            .Select(k => new { k.id, Description = Localization.KudoDescription(k.id), Group = k.kudosGroup.ToString() })
            .ToList<object>());
        Export(directory, written, "Recipes", GameDb.AllRecipes
            .Select(r => new { r.BaseTechName, r.BaseGearName, r.SynergyName })
            .ToList<object>());

        Export(directory, written, "Stages", GameDb.AllStages
            .Select(s => new { Id = (int)s.stageName, Name = s.stageName.ToString(), s.orderPosition, s.released, s.singlePlayerScene, s.coopScene })
            .ToList<object>());
    }

    /// <summary>
    /// Add an export to the list; an empty source means the manager has no data yet,
    /// so the file is skipped rather than written empty.
    /// </summary>
    private static void Export(string directory, List<string> written, string fileName, List<object> items)
    {
        // An empty category is skipped, so no file is written for it and its path is not added to
        // the list.
        if (items.Count == 0)
        {
            SwarmKitLog.Warn(fileName + ": no data — is the game loaded?");
            return;
        }

        // Only the write is guarded: the rows were already built at the call site, so an exception
        // while enumerating game data escapes this method.
        try
        {
            written.Add(Write(directory, fileName, items));
        }
        catch (Exception e)
        {
            // The failed category is logged and left out of the list, and the other categories
            // still export.
            SwarmKitLog.Error("Exporting " + fileName, e);
        }
    }

    /// <summary>
    /// Dump the translation tables of every language: <c>Languages.txt</c> lists the languages,
    /// and <c>Dictionary.json</c> maps each term name to its texts, one per language in the
    /// same order. Keys are never translated — they stay the stable identifiers.
    /// </summary>
    public static string ExportTranslations(string? directory = null)
    {
        // With no directory given, the files go to a Localization subfolder of a new output
        // folder.
        directory ??= CreateOutputDirectory("Localization");

        var languages = Localization.Languages.ToList();
        var terms = Localization.Terms().ToList();
        // ToDictionary throws if two terms are equal under the ordinal comparison, and each list
        // is presized to the language count.
        var columns = terms.ToDictionary(t => t, _ => new List<string>(languages.Count), StringComparer.Ordinal);
        // Each pass adds one text to every term's list, so after three passes every list holds
        // three entries in pass order; position i matches line i of Languages.txt only if the
        // passes visit the languages in that order.
        Localization.ForEachLanguage(_ =>
        {
            foreach (var term in terms)
            {
                columns[term].Add(Localization.Get(term));
            }
        });

        // One language name per line; only the Dictionary.json path is returned to the caller.
        Directory.CreateDirectory(directory);
        File.WriteAllLines(Path.Combine(directory, "Languages.txt"), languages);
        // term -> [values by language]
        return Write(directory, "Dictionary", columns);
    }
}
