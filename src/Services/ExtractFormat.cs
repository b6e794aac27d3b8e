/*
 * Shared JSON settings and small conversion helpers used when game objects are turned into
 * serializable values. Options is one indented instance built once, and Create gives callers fresh
 * instances with the same settings. The sprite helpers turn Unity sprites into asset names and use
 * null for a missing, unnamed or unreadable sprite, and for an empty map. Combined with
 * WhenWritingNull, those nulls drop the property from the output instead of writing an empty
 * value.
 */
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using SwarmKit.Data.Models;
using SwarmKit.Services;

namespace SwarmKit.Data.Services;

/// <summary>
/// How the extractor writes JSON.
///
/// The non-safe encoder keeps apostrophes and non-ASCII intact instead of escaping them to
/// <c>\u0027</c> and <c>\u00C0</c>.
///
/// Non-finite floats are written as <c>NaN</c>/<c>Infinity</c> rather than failing the whole
/// dump.
/// </summary>
public static class ExtractFormat
{
    /// <summary>
    /// Built once on first use of the class and shared by every caller that does not need its own
    /// instance.
    /// </summary>
    public static JsonSerializerOptions Options { get; } = Create(indented: true);

    /// <summary>
    /// Each call returns a new instance, so a caller can change its copy without affecting Options.
    /// </summary>
    internal static JsonSerializerOptions Create(bool indented) => new()
    {
        WriteIndented = indented,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
    };

    /// <summary>A value of an enum with its number, name and enum type name.</summary>
    public static EnumWrapper Wrap<T>(this T value) where T : struct, Enum =>
        new(Convert.ToInt32(value, CultureInfo.InvariantCulture), value.ToString(), typeof(T).Name);

    /// <summary>A sprite's asset name, or <c>null</c>.</summary>
    public static string? SpriteName(UnityEngine.Sprite? sprite)
    {
        // Any exception while reading the sprite yields null, so one bad entry never stops the
        // caller.
        try
        {
            // Unity's overloaded equality also makes a destroyed sprite compare equal to null
            // here.
            if (sprite == null) return null;
            var name = sprite.name;
            // An empty name is treated the same as no sprite.
            return string.IsNullOrEmpty(name) ? null : name;
        }
        catch { return null; }
    }

    /// <summary>A <c>Dictionary&lt;TKey,Sprite&gt;</c> as <c>key → asset name</c>.</summary>
    /// <remarks>
    /// Entries without a sprite name are left out; an empty result is returned as <c>null</c>.
    /// </remarks>
    public static Dictionary<string, string?>? SpriteNames<TKey>(
        global::Il2CppSystem.Collections.Generic.Dictionary<TKey, UnityEngine.Sprite>? source)
    {
        if (source == null) return null;
        var map = new Dictionary<string, string?>();
        foreach (var (key, sprite) in source.ToManaged())
        {
            var name = SpriteName(sprite);
            // Keys are stringified, so two keys with the same text keep only the later sprite
            // name.
            if (name != null) map[key!.ToString()!] = name;
        }
        // A map where no sprite had a name becomes null, so a property holding it is omitted by
        // WhenWritingNull rather than written as {}.
        return map.Count == 0 ? null : map;
    }

    /// <summary>A plain enum as an ordered list.</summary>
    public static List<EnumEntry> Entries<T>() where T : struct, Enum =>
        Enum.GetValues<T>().Select(v => new EnumEntry(Convert.ToInt32(v, CultureInfo.InvariantCulture), v.ToString())).ToList();
}
