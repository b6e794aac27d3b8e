/*
 * Builds flat export records from the game's gear, glitch and glossary definition objects, each in
 * one constructor pass that copies fields, turns enum fields into EnumWrapper through
 * ExtractFormat.Wrap and looks up localized text by passing GameTerms keys to the shared
 * TermTable. Gear and glitch records share ModifierExtract.PerLevel for per-level stats and
 * GearExtract.ActionValues for per-level action values. Optional parts come out null rather than
 * empty when their source flag is off or nothing is found. ExtractSection bundles a named export
 * step with its delegate, a terms flag and a mutable state.
 */
using System.Text.Json;
using Il2CppContent.Scripts.Data_Management.Perks;
using Il2CppContent.Scripts.Data_Management.Perks.Gears;
using Il2CppContent.Scripts.Data_Management.Perks.Glitches;
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Data_Management.Glossary;
using Il2CppContent.Scripts.Data_Management.Elements;
using Il2CppContent.Scripts.Data_Management.Stats;
using Il2CppContent.Scripts.Zenject.Services.GameData.SaveFiles.GlobalGameData;
using Il2CppInterop.Runtime;
using SwarmKit.Data.Services;
using SwarmKit.Services;
namespace SwarmKit.Data.Models;
/// <summary>
/// Holds an enum member as its number, a label and the name of its enum type; GlitchExtract.Wrap
/// also builds one by hand for perks that are neither tech nor gear, with the perk ID as Value and
/// the type label Perk.
/// </summary>
public sealed record EnumWrapper(int Value, string Label, string EnumType);
/// <summary>
/// All properties are get-only and set once in the constructor, so a record is a snapshot of the
/// gear at extraction time.
/// </summary>
public sealed class GearExtract
{
    public GearExtract(GearSo gear, TermTable terms)
    {
        Gear = ExtractFormat.Wrap(gear.gearEnum);
        ID = gear.ID;
        Name = gear.name;
        PerkName = gear.perkName;
        // ID must be assigned before this line, since both term lookups are keyed by it.
        Names = terms.For(GameTerms.GearName(ID));
        Descriptions = terms.For(GameTerms.GearDescription(ID));
        Sprite = ExtractFormat.SpriteName(gear.sprite);
        Group = ExtractFormat.Wrap(gear.gearGroup);
        Availability = ExtractFormat.Wrap(gear.availability);
        IsStarter = gear.isStarter;
        Rarity = gear.rarity;
        MaxLevel = gear.maxLevel;
        IsVariant = gear.isVariant;
        // Gives one entry for every member of GearSo.Rarity, in ascending value order, whether or
        // not the gear can drop at that rarity.
        RarityLevels = Enum.GetValues<GearSo.Rarity>()
            .Select(r => new GearRarityLevels(gear, r))
            .ToList();
        IsExclusive = gear.isExclusive;
        UniquePerPlayer = gear.uniquePerPlayer;
        AlwaysOnPool = gear.alwaysOnPool;
        ExcludedGears = gear.excludedGears.Map(g => ExtractFormat.Wrap(g.gearEnum));
        AffectsAll = gear.affectsAll;
        AffectsActive = gear.affectsActive;
        AffectsTechs = gear.affectsTechs;
        AffectedElement = ExtractFormat.Wrap(gear.affectedElement);
        // Entries that do not cast to PlayerTechSo map to null and OfType drops them, so this list
        // can be shorter than the source list.
        AffectedTechs = gear.affectedTechs
            .Map(t => t.TryCast<PlayerTechSo>() is { } tech ? ExtractFormat.Wrap(tech.playerTechEnum) : null)
            .OfType<EnumWrapper>()
            .ToList();
        // Stays null whenever hasSpecificDependency is false, even if the source list holds
        // entries.
        SpecificDependencies = gear.hasSpecificDependency
            ? gear.specificDependencies.Map(s => ExtractFormat.Wrap(s)) : null;
        // All three requirement fields hang on hasRequirements, so they are either all null or all
        // filled.
        StatRequirements = gear.hasRequirements
            ? gear.statRequirements.Map(s => ExtractFormat.Wrap(s)) : null;
        // Build requirements are kept as perk names here, while GlitchExtract wraps them as enums.
        BuildRequirements = gear.hasRequirements
            ? gear.buildRequirements.Map(p => p.Name) : null;
        RequirementToBeat = gear.hasRequirements ? gear.requirementToBeat : null;
        StatsPerLevel = ModifierExtract.PerLevel(gear.globalStatsPerLevel);
        ActionValuesPerLevel = gear.requiresCustomActions ? ActionValues(gear) : null;
    }
    public EnumWrapper Gear { get; }
    public int ID { get; }
    public string Name { get; }
    public string PerkName { get; }
    public Dictionary<string, string> Names { get; }
    public Dictionary<string, string> Descriptions { get; }
    public string Sprite { get; }
    public EnumWrapper Group { get; }
    public EnumWrapper Availability { get; }
    public bool IsStarter { get; }
    public int Rarity { get; }
    public int MaxLevel { get; }
    public bool IsVariant { get; }
    public List<GearRarityLevels> RarityLevels { get; }
    public bool IsExclusive { get; }
    public bool UniquePerPlayer { get; }
    public bool AlwaysOnPool { get; }
    public List<EnumWrapper> ExcludedGears { get; }
    public bool AffectsAll { get; }
    public bool AffectsActive { get; }
    public bool AffectsTechs { get; }
    public EnumWrapper AffectedElement { get; }
    public List<EnumWrapper> AffectedTechs { get; }
    public List<EnumWrapper>? SpecificDependencies { get; }
    public List<EnumWrapper>? StatRequirements { get; }
    public List<string>? BuildRequirements { get; }
    public float? RequirementToBeat { get; }
    public List<List<ModifierExtract>> StatsPerLevel { get; }
    public Dictionary<int, PerkActionValuesExtract>? ActionValuesPerLevel { get; }
    /// <summary>
    /// Takes a PerkSo so gear and glitch records can both use it; each level becomes a key holding
    /// its action values, and a repeated level keeps the last one.
    /// </summary>
    internal static Dictionary<int, PerkActionValuesExtract>? ActionValues(PerkSo perk)
    {
        var result = new Dictionary<int, PerkActionValuesExtract>();
        foreach (var (level, values) in perk.actionValuesPerLevel.ToManaged())
            result[level] = new PerkActionValuesExtract(values);
        // An empty map gives null, so a perk with requiresCustomActions set but no levels exports
        // the same as one without custom actions.
        return result.Count > 0 ? result : null;
    }
}
/// <summary>
/// Asks the gear for its minimum, maximum and replacement level at one rarity; the values come from
/// GearSo methods as they are.
/// </summary>
public sealed class GearRarityLevels
{
    public GearRarityLevels(GearSo gear, GearSo.Rarity rarity)
    {
        Rarity = ExtractFormat.Wrap(rarity);
        MinLevel = gear.GetMinLevelForRarity(rarity);
        MaxLevel = gear.GetMaxLevelForRarity(rarity);
        ReplacementLevel = gear.GetReplacementLevelForRarity(rarity);
    }
    public EnumWrapper Rarity { get; }
    public int MinLevel { get; }
    public int MaxLevel { get; }
    public int ReplacementLevel { get; }
}
public sealed class GlitchExtract
{
    public GlitchExtract(GlitchSo glitch, TermTable terms)
    {
        ID = glitch.ID;
        Name = glitch.name;
        PerkName = glitch.perkName;
        GlitchType = ExtractFormat.Wrap(glitch.glitchType);
        // Glitches have no name term here; they carry one description table for each GlitchMode,
        // both keyed by the same ID.
        BuffDescriptions = terms.For(GameTerms.GlitchDescription(ID, GlitchSo.GlitchMode.Buff));
        DebuffDescriptions = terms.For(GameTerms.GlitchDescription(ID, GlitchSo.GlitchMode.Debuff));
        Sprite = ExtractFormat.SpriteName(glitch.sprite);
        Availability = ExtractFormat.Wrap(glitch.availability);
        IsStarter = glitch.isStarter;
        Rarity = glitch.rarity;
        MaxLevel = glitch.maxLevel;
        IsVariant = glitch.isVariant;
        StatsPerLevel = ModifierExtract.PerLevel(glitch.globalStatsPerLevel);
        ActionValuesPerLevel = glitch.requiresCustomActions ? GearExtract.ActionValues(glitch) : null;
        BuffedPerks = Perks(glitch.buffedPerks);
        DebuffedPerks = Perks(glitch.debuffedPerks);
        NeutralPerks = Perks(glitch.neutralPerks);
        CanBlockPerks = glitch.canBlockPerks;
        PerksToBlock = Perks(glitch.perksToBlock);
        var stats = glitch.statsToBlock.Map(s => ExtractFormat.Wrap(s));
        // An empty blocked-stat list is stored as null, the same way Perks treats empty perk
        // lists.
        StatsToBlock = stats is { Count: > 0 } ? stats : null;
        StatRequirements = glitch.hasRequirements
            ? glitch.statRequirements.Map(s => ExtractFormat.Wrap(s)) : null;
        // Requirements are wrapped perks, so tech and gear entries keep their enum identity.
        BuildRequirements = glitch.hasRequirements ? Perks(glitch.buildRequirements) : null;
    }
    /// <summary>
    /// Returns null both for a missing list and for one with no entries.
    /// </summary>
    static List<EnumWrapper>? Perks(Il2CppSystem.Collections.Generic.List<PerkSo>? perks)
    {
        var wrapped = perks?.Map(Wrap);
        return wrapped is { Count: > 0 } ? wrapped : null;
    }
    /// <summary>
    /// Tries PlayerTechSo first, then GearSo; if a perk could cast to both, the tech enum wins.
    /// </summary>
    static EnumWrapper Wrap(PerkSo perk)
    {
        var tech = perk.TryCast<PlayerTechSo>();
        if (tech is not null) return ExtractFormat.Wrap(tech.playerTechEnum);
        var gear = perk.TryCast<GearSo>();
        if (gear is not null) return ExtractFormat.Wrap(gear.gearEnum);
        // Falls back to the Unity object name when perkName is null.
        return new EnumWrapper(perk.ID, perk.perkName ?? perk.name, "Perk");
    }
    public int ID { get; }
    public string Name { get; }
    public string PerkName { get; }
    public EnumWrapper GlitchType { get; }
    public Dictionary<string, string> BuffDescriptions { get; }
    public Dictionary<string, string> DebuffDescriptions { get; }
    public string Sprite { get; }
    public EnumWrapper Availability { get; }
    public bool IsStarter { get; }
    public int Rarity { get; }
    public int MaxLevel { get; }
    public bool IsVariant { get; }
    public List<List<ModifierExtract>> StatsPerLevel { get; }
    public Dictionary<int, PerkActionValuesExtract>? ActionValuesPerLevel { get; }
    public List<EnumWrapper>? BuffedPerks { get; }
    public List<EnumWrapper>? DebuffedPerks { get; }
    public List<EnumWrapper>? NeutralPerks { get; }
    public bool CanBlockPerks { get; }
    public List<EnumWrapper>? PerksToBlock { get; }
    public List<EnumWrapper>? StatsToBlock { get; }
    public List<EnumWrapper>? StatRequirements { get; }
    public List<EnumWrapper>? BuildRequirements { get; }
}
/// <summary>
/// Keyed by termID rather than an ID field; Icon is nullable, unlike the gear and glitch sprites.
/// </summary>
public sealed class GlossaryExtract
{
    public GlossaryExtract(GlossaryTermSo term, TermTable terms)
    {
        ID = term.termID;
        Names = terms.For(GameTerms.GlossaryName(ID));
        Descriptions = terms.For(GameTerms.GlossaryDescription(ID));
        Icon = ExtractFormat.SpriteName(term.icon);
    }
    public int ID { get; }
    public Dictionary<string, string> Names { get; }
    public Dictionary<string, string> Descriptions { get; }
    public string? Icon { get; }
}
/// <summary>
/// Copies the two distance bounds from a HealerValues object as they are, with no check that min is
/// below max.
/// </summary>
public sealed class HealerValuesExtract
{
    public HealerValuesExtract(Il2CppContent.Scripts.Instances.Entities.Enemies.Behaviours.Values.HealerValues values)
    {
        MinDistance = values.minDistance;
        MaxDistance = values.maxDistance;
    }
    public float MaxDistance { get; }
    public float MinDistance { get; }
}
/// <summary>
/// Run only calls the stored delegate and returns its result; it never reads or updates State, so
/// the caller must record the outcome itself.
/// </summary>
internal sealed class ExtractSection
{
    private readonly Func<bool> _run;
    public ExtractSection(string name, bool needsTerms, Func<bool> run)
    {
        Name = name;
        NeedsTerms = needsTerms;
        _run = run;
    }
    public string Name { get; }
    /// <summary>
    /// A flag the caller reads to decide whether a TermTable has to be built before this step runs.
    /// </summary>
    public bool NeedsTerms { get; }
    public SectionState State { get; set; }
    public bool Run() => _run();
}
