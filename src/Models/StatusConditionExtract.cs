/*
 * Describes one status condition: its type, ID, boss and duration flags, tick and scale settings,
 * spawn position, and separate StatusEffectExtract values for the player and enemy sides. When the
 * name of the condition type has an entry in GameTerms.StatusGlossaryIds, that glossary ID is used
 * to look up localized names and descriptions in the supplied TermTable. The constructor only
 * reads the source, and every property is fixed after construction.
 */
using Il2CppContent.Scripts.Data_Management.StatusConditions;
using Il2CppContent.Scripts.Instances.Techs;
using SwarmKit.Data.Services;
using static Il2CppContent.Scripts.Data_Management.StatusConditions.StatusConditionSo;
namespace SwarmKit.Data.Models;
public sealed class StatusConditionExtract
{
    public StatusConditionExtract(StatusConditionSo status, TermTable terms)
    {
        Status = ExtractFormat.Wrap(status.statusConditionType);
        ID = status.ID;
        WorksOnBosses = status.worksOnBosses;
        HasDuration = status.hasDuration;
        TickCondition = status.TickCondition;
        ScaleModifier = status.scaleModifier;
        SpawnPosition = ExtractFormat.Wrap(status.spawnPosition);
        // OnPlayer and OnEnemy receive the same eight fields in the same order, taken from the
        // player-prefixed and enemy-prefixed members. This order must match the
        // StatusEffectExtract constructor's parameter order.
        OnPlayer = new(status.playerDuration, status.playerRate, status.playerBurnDivider, status.playerFrozenDivider, status.playerPoisonDivider, status.playerArmorModifier, status.playerDamageModifier, status.playerSpeedModifier);
        OnEnemy = new(status.enemyDuration, status.enemyRate, status.enemyBurnDivider, status.enemyFrozenDivider, status.enemyPoisonDivider, status.enemyArmorModifier, status.enemyDamageModifier, status.enemySpeedModifier);
        // If the type has no glossary entry, GlossaryID, Names and Descriptions all stay null.
        if (GameTerms.StatusGlossaryIds.TryGetValue(status.statusConditionType.ToString(), out var glossaryId))
        {
            GlossaryID = glossaryId;
            Names = terms.For(GameTerms.GlossaryName(glossaryId));
            Descriptions = terms.For(GameTerms.GlossaryDescription(glossaryId));
        }
    }
    public EnumWrapper Status { get; }
    public int ID { get; }
    public bool WorksOnBosses { get; }
    public bool HasDuration { get; }
    public bool TickCondition { get; }
    public float ScaleModifier { get; }
    public EnumWrapper SpawnPosition { get; }
    public StatusEffectExtract OnPlayer { get; }
    public StatusEffectExtract OnEnemy { get; }
    public int? GlossaryID { get; }
    public Dictionary<string, string> Names { get; }
    public Dictionary<string, string> Descriptions { get; }
}
