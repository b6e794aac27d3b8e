/*
 * Builds the export record for one player technique. It copies the flags, level limits, rarity and
 * wrapped enums, and converts the boost modifiers and the per-level global stats through
 * LightModifier's helpers. Localized names and descriptions are looked up in the TermTable by the
 * tech's ID, while Name holds the asset's own name field.
 */
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Utils.Interfaces;
using Il2CppContent.Scripts.Utils.Scriptables;
using SwarmKit.Data.Services;
using System.Collections.Generic;

namespace SwarmKit.Data.Models
{
    public sealed class PlayerTechExtract
    {
        public PlayerTechExtract(PlayerTechSo tech, TermTable terms)
        {
            SynergyMode = ExtractFormat.Wrap(tech.synergyMode);
            // Modifiers is null when the tech has no boost modifiers object or its list is null.
            Modifiers = LightModifier.List(tech.boostModifiers?.modifierList);
            IsSynergy = tech.isSynergy;
            PlayerTech = ExtractFormat.Wrap(tech.playerTechEnum);
            StatusCondition = ExtractFormat.Wrap(tech.statusCondition);
            TargetType = ExtractFormat.Wrap(tech.targetType);
            // nullIfEmpty is false, so the per-level list is kept even when every level is empty.
            // For example, three empty levels export as [[], [], []].
            StatsPerLevel = LightModifier.PerLevel(tech.globalStatsPerLevel, nullIfEmpty: false);
            IsStarter = tech.isStarter;
            IsVariant = tech.isVariant;
            Name = tech.name;
            TechType = ExtractFormat.Wrap(tech.techType);
            ManualTrigger = tech.manualTrigger;
            MaxLevel = tech.maxLevel;
            Rarity = tech.rarity;
            TechClass = ExtractFormat.Wrap(tech.techClass);
            PerkName = tech.perkName;
            // The localization keys use tech.ID, not the name field copied above.
            Names = terms.For(GameTerms.PlayerTechName(tech.ID));
            Descriptions = terms.For(GameTerms.PlayerTechDescription(tech.ID));
            Sprite = ExtractFormat.SpriteName(tech.sprite);
        }

        public Dictionary<string, string> Names { get; }

        public Dictionary<string, string> Descriptions { get; }

        public string PerkName { get; }

        public EnumWrapper TechClass { get; }

        public int Rarity { get; }

        public int MaxLevel { get; }

        public bool ManualTrigger { get; }

        public EnumWrapper TechType { get; }

        public string Name { get; }

        public bool IsVariant { get; }

        public bool IsStarter { get; }

        public List<List<LightModifier>>? StatsPerLevel { get; }

        public EnumWrapper TargetType { get; }

        public EnumWrapper StatusCondition { get; }

        public EnumWrapper PlayerTech { get; }

        public bool IsSynergy { get; }

        public List<LightModifier>? Modifiers { get; }

        public EnumWrapper SynergyMode { get; }

        public string? Sprite { get; }
    }
}
