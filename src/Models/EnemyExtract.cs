/*
 * Builds the index entry for one enemy from its asset: role flags, category, starting stats,
 * movement, localized names and sprites, plus role-specific detail blocks. Each detail block is
 * created only when its role flag is set. A non-splitter's splitter values are therefore never
 * exported, even if the asset holds them.
 */
using Il2CppContent.Scripts.Data_Management.Tems;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using SwarmKit.Data.Services;
using SwarmKit.Services;

namespace SwarmKit.Data.Models;

public sealed class EnemyExtract
{
    public EnemyExtract(EnemyTemSo tem, TermTable terms)
    {
        Tem = ExtractFormat.Wrap(tem.temEnum);
        IsBoss = tem.IsBoss;
        IsArcher = tem.IsArcher;
        IsExplosive = tem.IsExplosive;
        IsHealer = tem.IsHealer;
        IsSplitter = tem.IsSplitter;
        IsMelee = tem.IsMelee;
        IsWaste = tem.IsWaste;
        RequiresTechs = tem.RequiresTechs;
        IsTank = tem.IsTank;
        Category = ExtractFormat.Wrap(tem.category);
        Stats = LightModifier.List(tem.startingStats);
        // Splitter, healer, boss and archer values also require the nested object to be non-null;
        // a flagged enemy lacking that data gets null here instead.
        SplitterValues = tem.IsSplitter && tem.splitterValues != null
            ? new SplitterValuesExtract(tem.splitterValues) : null;
        MovementBehaviour = ExtractFormat.Wrap(tem.movementBehaviour);
        HealerValues = tem.IsHealer && tem.healerValues != null
            ? new HealerValuesExtract(tem.healerValues) : null;
        BossBehaviour = tem.IsBoss && tem.bossBehaviourSo != null
            ? new BossBehaviourExtract(tem.bossBehaviourSo) : null;
        // Unlike the blocks around it, this checks only IsArcher and not whether attackBehaviours
        // is present; non-archers get null rather than an empty list.
        ArcherBehaviours = tem.IsArcher ? tem.attackBehaviours.Map(b => ExtractFormat.Wrap(b)) : null;
        ArcherValues = tem.IsArcher && tem.archerValues != null
            ? new ArcherValuesExtract(tem.archerValues) : null;
        // Names are keyed by the enemy enum's integer value.
        Names = terms.For(GameTerms.TemName((int)tem.temEnum));
        Sprites = new TemSpritesExtract(tem);
    }

    public EnumWrapper Tem { get; }
    public bool IsBoss { get; }
    public bool IsArcher { get; }
    public bool IsExplosive { get; }
    public bool IsHealer { get; }
    public bool IsSplitter { get; }
    public bool IsMelee { get; }
    public bool IsWaste { get; }
    public bool RequiresTechs { get; }
    public bool IsTank { get; }
    public EnumWrapper Category { get; }
    public List<LightModifier> Stats { get; }
    public SplitterValuesExtract SplitterValues { get; }
    public EnumWrapper MovementBehaviour { get; }
    public HealerValuesExtract HealerValues { get; }
    public BossBehaviourExtract BossBehaviour { get; }
    public List<EnumWrapper> ArcherBehaviours { get; }
    public ArcherValuesExtract ArcherValues { get; }
    public Dictionary<string, string> Names { get; }
    public TemSpritesExtract Sprites { get; }
}
