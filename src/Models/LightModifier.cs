/*
 * Provides the base stat-modifier record and helpers that turn game modifier lists, flat or per
 * level, into these records. It copies the stat name, the value and five wrapped enums that
 * describe which stat or tech is affected and how. ModifierExtract builds on this base and adds
 * timing fields.
 */
using Il2CppContent.Scripts.Data_Management.Modifiers;
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Data_Management.Stats;
using Il2CppContent.UI.Widgets.IngameBuildDisplayer.Scripts.Elements;
using SwarmKit.Data.Services;
using SwarmKit.Services;
using System.Collections.Generic;
using System.Linq;

namespace SwarmKit.Data.Models
{
    public class LightModifier
    {
        /// <summary>
        /// Copies the modifier's display stat name and its raw value, then wraps each of the enum
        /// fields.
        /// </summary>
        public LightModifier(Modifier modifier)
        {
            Name = modifier.StatName;
            Value = modifier.modifierValue;
            StatType = ExtractFormat.Wrap(modifier.affectedStat);
            TechAffected = ExtractFormat.Wrap(modifier.techAffectedStat);
            AffectedTech = ExtractFormat.Wrap(modifier.affectedTech);
            AffectionMode = ExtractFormat.Wrap(modifier.affectionMode);
            ModifierType = ExtractFormat.Wrap(modifier.modifierType);
        }

        public EnumWrapper ModifierType { get; }

        public EnumWrapper AffectionMode { get; }

        public EnumWrapper AffectedTech { get; }

        public EnumWrapper TechAffected { get; }

        public float Value { get; }

        public EnumWrapper StatType { get; }

        public string Name { get; }

        // ── collection factories ────────────────────────────────────────────

        public static List<LightModifier>? List(Il2CppSystem.Collections.Generic.List<Modifier>? source)
        {
            // A null source list gives null rather than an empty list; otherwise each element
            // becomes one LightModifier.
            if (source is null) return null;
            return source.Map(m => new LightModifier(m));
        }

        /// <summary>
        /// Converts a per-level modifier matrix. Missing levels become empty lists.
        /// Returns null when <paramref name="source"/> is null.
        /// </summary>
        public static List<List<LightModifier>>? PerLevel(
            Il2CppSystem.Collections.Generic.List<ModifierList>? source,
            bool nullIfEmpty)
        {
            // The outer list keeps one entry per level. A null level, or a level whose
            // modifierList is null, becomes an empty list, so the level indexes stay aligned.
            var result = source?.Map(l => l?.modifierList?.Map(m => new LightModifier(m)) ?? []);
            // With nullIfEmpty set, the whole matrix collapses to null when no level holds a
            // modifier. For example, [[], []] gives null while [[a], []] is kept. Because All is
            // true for an empty sequence, an empty source also gives null.
            return nullIfEmpty && result?.All(l => l.Count == 0) == true ? null : result;
        }
    }
}
