/*
 * Reads the element table into two serializable views: a map from combat text type name to
 * multiplier, and the full attacker-by-defender grid. Both views get their multipliers through
 * SafeDamageMultiplier. A combat type whose multiplier lookup fails is therefore left out of the
 * map, and any grid cell with that type gets a null multiplier.
 */
using Il2CppContent.Scripts.Data_Management.Elements;
using Il2CppContent.Scripts.Zenject.Services.CombatResolver;
using SwarmKit.Data.Services;

namespace SwarmKit.Data.Models;

/// <summary>The element damage table: each CombatTextType's multiplier, plus the full
/// attacker/defender matchup grid over all element types.</summary>
public sealed class ElementTableExtract
{
    public ElementTableExtract(ElementTableSo table)
    {
        DamageMultipliers = Enum.GetValues<CombatResolverService.CombatTextType>()
            .Select(t => (Type: t, Mult: SafeDamageMultiplier(table, t)))
            .Where(x => x.Mult.HasValue)
            .ToDictionary(x => x.Type.ToString(), x => x.Mult.GetValueOrDefault());

        var types = Enum.GetValues<ElementSo.ElementType>()
            .Where(t => t != ElementSo.ElementType.None)
            .ToList();
        // Covers every ordered pair, including an element against itself, in attacker-major order;
        // three non-None types yield nine matchups.
        Matchups = types.SelectMany(attacker => types.Select(defender =>
        {
            var combat = table.GetDamageMultiplierForElements(attacker, defender);
            return new ElementMatchup(
                ExtractFormat.Wrap(attacker),
                ExtractFormat.Wrap(defender),
                ExtractFormat.Wrap(combat),
                SafeDamageMultiplier(table, combat));
        })).ToList();
    }

    public Dictionary<string, float> DamageMultipliers { get; }
    public List<ElementMatchup> Matchups { get; }

    private static float? SafeDamageMultiplier(ElementTableSo table, CombatResolverService.CombatTextType type)
    {
        // Any exception from the lookup is swallowed and reported as null.
        try { return table.GetDamageMultiplier(type); }
        catch { return null; }
    }
}
