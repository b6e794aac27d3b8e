/*
 * Flattens one enemy technique asset into serializable form: wrapped status, class and type enums,
 * per-level global stats, the blocking flag, the sprite name, localized names and any static
 * modifiers.
 */
using Il2CppContent.Scripts.Data_Management.Modifiers;
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using SwarmKit.Data.Services;
using SwarmKit.Services;

namespace SwarmKit.Data.Models;

public sealed class EnemyTechExtract
{
    public EnemyTechExtract(EnemyTechSo tech, TermTable terms)
    {
        Status = ExtractFormat.Wrap(tech.statusCondition);
        CanBeBlocked = tech.canBeBlocked;
        Tech = ExtractFormat.Wrap(tech.enemyTechEnum);
        Stats = LightModifier.PerLevel(tech.globalStatsPerLevel, nullIfEmpty: true);
        TechClass = ExtractFormat.Wrap(tech.techClass);
        Type = ExtractFormat.Wrap(tech.techType);
        // Unlike enemies and elements, names here are looked up by the asset's ID rather than by
        // an enum value.
        Names = terms.For(GameTerms.EnemyTechName(tech.ID));
        Sprite = ExtractFormat.SpriteName(tech.sprite);
        // A missing modifier container or list short-circuits to null, and an empty list is also
        // mapped to null.
        var modifiers = tech.staticModifiers?.modifierList
            ?.Map(m => new ModifierExtract(m));
        StaticModifiers = modifiers is { Count: > 0 } ? modifiers : null;
    }

    public Dictionary<string, string> Names { get; }
    public EnumWrapper Type { get; }
    public EnumWrapper Tech { get; }
    public EnumWrapper TechClass { get; }
    public List<List<LightModifier>> Stats { get; }
    public bool CanBeBlocked { get; }
    public EnumWrapper Status { get; }
    public string Sprite { get; }
    /// <summary>The technique's static modifiers. Null when it has none.</summary>
    public List<ModifierExtract> StaticModifiers { get; }
}
