/*
 * Builds the full modifier record: the LightModifier fields plus mode, display mode, affected tem,
 * the duration and incremental and decremental times, sign inversion and clearing flags, and an
 * optional unique id. The static helpers convert a single modifier, where null maps to null, or a
 * per-level list of modifier lists.
 */
using Il2CppContent.Scripts.Data_Management.Modifiers;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using SwarmKit.Data.Services;
using SwarmKit.Services;
using System.Collections.Generic;
using System.Linq;

namespace SwarmKit.Data.Models
{
    /// <summary>
    /// Extends the light record with mode, timing and identity fields. The base constructor fills
    /// the shared fields first.
    /// </summary>
    public sealed class ModifierExtract : LightModifier
    {
        public ModifierExtract(Modifier modifier) : base(modifier)
        {
            Mode = ExtractFormat.Wrap(modifier.modifierMode);
            DisplayMode = ExtractFormat.Wrap(modifier.modifierDisplayMode);
            AffectedTem = ExtractFormat.Wrap(modifier.affectedTem);
            Duration = modifier.duration;
            IncrementalTime = modifier.incrementalTime;
            DecrementalTime = modifier.decrementalTime;
            InvertSign = modifier.invertSign;
            ClearModifiers = modifier.clearModifiers;
            // An empty unique id and a null one both export as null.
            UniqueID = string.IsNullOrEmpty(modifier.uniqueID) ? null : modifier.uniqueID;
        }

        public EnumWrapper Mode { get; }

        public EnumWrapper DisplayMode { get; }

        public EnumWrapper AffectedTem { get; }

        public float Duration { get; }

        public float IncrementalTime { get; }

        public float DecrementalTime { get; }

        public bool InvertSign { get; }

        public bool ClearModifiers { get; }

        public string? UniqueID { get; }

        // ── convenience factories ───────────────────────────────────────────

        public static ModifierExtract? From(Modifier? modifier) =>
            modifier is null ? null : new ModifierExtract(modifier);

        /// <summary>
        /// Works like LightModifier.PerLevel with nullIfEmpty always on. Null levels become empty
        /// lists, and a matrix with no modifiers at all, including an empty source, gives null.
        /// </summary>
        public static List<List<ModifierExtract>>? PerLevel(Il2CppSystem.Collections.Generic.List<ModifierList>? source)
        {
            var result = source?.Map(l => l?.modifierList?.Map(m => new ModifierExtract(m)) ?? []);
            return result?.All(l => l.Count == 0) == true ? null : result;
        }
    }
}
