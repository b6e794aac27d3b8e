/*
 * Exports one trait in full: the owning Tem and its ID, the trait type, mode, target, build mode,
 * input stat, affected player tech and affected elements, and the numeric settings for base value,
 * step gain, level scaling, maximum amount, delay, additional rate and percentage conversion.
 * Modifier dictionaries are keyed by mode name, and the designer text is kept only when it is not
 * blank. Localized descriptions come from the TermTable through term keys that GameTerms builds
 * from the trait type name and the Tem ID. Every value is read in the constructor and is fixed
 * afterward.
 */
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Data_Management.Stats;
using Il2CppContent.Scripts.Data_Management.Traits;
using SwarmKit.Data.Services;
using SwarmKit.Services;
using static Il2CppContent.Scripts.Data_Management.Elements.ElementSo;
using static Il2CppContent.Scripts.Data_Management.Modifiers.Modifier;
using static Il2CppContent.Scripts.Data_Management.Perks.Techniques.PlayerTechSo;
using static Il2CppContent.Scripts.Data_Management.Stats.StatSo;
using static Il2CppContent.Scripts.Data_Management.Traits.TraitSo;
namespace SwarmKit.Data.Models;
public sealed class TraitExtract
{
    public TraitExtract(TraitSo trait, TermTable terms)
    {
        Temtem = ExtractFormat.Wrap(trait.traitTem);
        TemID = trait.TemID;
        TraitType = ExtractFormat.Wrap(trait.traitType);
        TraitMode = ExtractFormat.Wrap(trait.traitMode);
        Target = ExtractFormat.Wrap(trait.target);
        BuildMode = ExtractFormat.Wrap(trait.buildMode);
        InputStat = ExtractFormat.Wrap(trait.inputStat);
        AffectedPlayerTech = ExtractFormat.Wrap(trait.affectedPlayerTech);
        TechID = trait.TechID;
        AffectedElements = trait.affectedElements.Map(e => ExtractFormat.Wrap(e));
        IncludeActiveTech = trait.includeActiveTech;
        BaseValue = trait.BaseValue;
        HasStepGain = trait.hasStepGain;
        GainPerStep = trait.gainPerStep;
        GainApplyMode = ExtractFormat.Wrap(trait.gainApplyMode);
        LevelBased = trait.levelBased;
        LevelRate = trait.levelRate;
        MaxAmount = trait.maxAmount;
        HasDelay = trait.hasDelay;
        Delay = trait.delay;
        HasAdditionalRate = trait.hasAdditionalRate;
        AdditionalRate = trait.additionalRate;
        HasPercentageConversion = trait.hasPercentageConversion;
        PercentageConversion = trait.percentageConversion;
        RequiresCustomConfiguration = trait.requiresCustomConfiguration;
        Modifiers = ByMode(trait.modifiers);
        // Extra modifiers are read only when hasExtraModifiers is set, so entries left in an
        // unused extraModifiers dictionary never reach the export.
        ExtraModifiers = trait.hasExtraModifiers ? ByMode(trait.extraModifiers) : null;
        // A blank or whitespace-only description becomes null rather than an empty string.
        DesignerNote = string.IsNullOrWhiteSpace(trait.description) ? null : trait.description;
        // Term is stored next to Descriptions, so the export shows which key the lookup used.
        Term = GameTerms.TraitDescription(trait.traitType.ToString(), TemID);
        Descriptions = terms.For(Term);
        // Alternate descriptions are looked up only for AdditionalTrait traits. AltDescriptions
        // is null for every other trait type.
        AltDescriptions = trait.traitType == TraitSo.TraitType.AdditionalTrait ? terms.For(GameTerms.AltTraitDescription(TemID)) : null;
        Icon = ExtractFormat.SpriteName(trait.icon);
    }
    /// <summary>
    /// Returns null for a null source and skips null modifiers. It also returns null when no
    /// entries remain, so an empty map and a missing map export the same way. For example, two
    /// modes where one maps to null give a one-entry dictionary, and a single null-valued mode
    /// gives null.
    /// </summary>
    private static Dictionary<string, ModifierExtract> ByMode(Il2CppSystem.Collections.Generic.Dictionary<TraitModifierMode, Il2CppContent.Scripts.Data_Management.Modifiers.Modifier> source)
    {
        if (source is null) return null;
        var dict = new Dictionary<string, ModifierExtract>();
        // Each key is the mode's ToString result, which is the member name for defined enum
        // values.
        foreach (var (mode, modifier) in source.ToManaged()) if (modifier is not null) dict[mode.ToString()] = new(modifier);
        return dict.Count == 0 ? null : dict;
    }
    public EnumWrapper Temtem { get; }
    public int TemID { get; }
    public EnumWrapper TraitType { get; }
    public EnumWrapper TraitMode { get; }
    public EnumWrapper Target { get; }
    public EnumWrapper BuildMode { get; }
    public EnumWrapper InputStat { get; }
    public EnumWrapper AffectedPlayerTech { get; }
    public int TechID { get; }
    public List<EnumWrapper> AffectedElements { get; }
    public bool IncludeActiveTech { get; }
    public float BaseValue { get; }
    public bool HasStepGain { get; }
    public float GainPerStep { get; }
    public EnumWrapper GainApplyMode { get; }
    public bool LevelBased { get; }
    public int LevelRate { get; }
    public float MaxAmount { get; }
    public bool HasDelay { get; }
    public float Delay { get; }
    public bool HasAdditionalRate { get; }
    public float AdditionalRate { get; }
    public bool HasPercentageConversion { get; }
    public float PercentageConversion { get; }
    public bool RequiresCustomConfiguration { get; }
    public Dictionary<string, ModifierExtract> Modifiers { get; }
    public Dictionary<string, ModifierExtract> ExtraModifiers { get; }
    public string DesignerNote { get; }
    public string Term { get; }
    public Dictionary<string, string> Descriptions { get; }
    public Dictionary<string, string> AltDescriptions { get; }
    public string Icon { get; }
}
