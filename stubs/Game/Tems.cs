/*
 * Stand-in for the game's creature ("tem") data: the tem enum, tem assets and their dbs, enemy
 * behaviour values and boss behaviours. Plain data holders; the Is…/Has… properties read the
 * object's own fields.
 */
using Il2CppContent.Scripts.Data_Management.Elements;
using Il2CppContent.Scripts.Data_Management.Modifiers;
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Instances.Entities.Enemies.Behaviours.Values;
using Il2CppContent.Scripts.Data_Management.Bosses;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using Il2CppSystem.Collections.Generic;
using UnityEngine;

namespace Il2CppContent.Scripts.Utils.TemEnumHandler
{
    public enum TemEnum
    {
        None,
        Tem001,
        Tem002,
        Tem003,
    }
}

namespace Il2CppContent.Scripts.Data_Management.Tems
{
    public class TemSo : ScriptableObject
    {
        public TemEnum temEnum;
        public Sprite sprite;
        public Sprite loadingIcon;
        public Dictionary<int, Sprite> idleFrames = new();
        public List<Modifier> startingStats = new();

        public int ID => (int)temEnum;

        public string Name => temEnum.ToString();
    }

    public class PlayableTemSo : TemSo
    {
        public List<ElementSo.ElementType> poolElements = new();
        public PlayableTemSo baseEvolution;
        public PlayerTechSo activePlayerTech;
        public PlayerTechSo basePlayerTech;
        public int evolutionLevel;
        public int maxLevelReached;
        public ElementSo.ElementType type1;
        public ElementSo.ElementType type2;
        public Sprite ghostSprite;

        public PlayableTemSo Evolution { get; set; }
    }

    public class EnemyTemSo : TemSo
    {
        public enum EnemyCategory { Regular, Elite, Boss }

        [System.Flags]
        public enum EnemyRoles { None = 0, Melee = 1, Archer = 2, Healer = 4, Tank = 8, Splitter = 16, Explosive = 32, Waste = 64 }

        public enum MovementBehaviour { Chase, Keep }

        public enum AttackBehaviour { None, Volley, Burst }

        public EnemyCategory category;
        public EnemyRoles roles;
        public MovementBehaviour movementBehaviour;
        public List<AttackBehaviour> attackBehaviours = new();
        public SplitterValues splitterValues;
        public HealerValues healerValues;
        public ArcherValues archerValues;
        public BossBehaviourSo bossBehaviourSo;

        public bool IsBoss => category == EnemyCategory.Boss;
        public bool IsMelee => roles.HasFlag(EnemyRoles.Melee);
        public bool IsArcher => roles.HasFlag(EnemyRoles.Archer);
        public bool IsHealer => roles.HasFlag(EnemyRoles.Healer);
        public bool IsTank => roles.HasFlag(EnemyRoles.Tank);
        public bool IsSplitter => roles.HasFlag(EnemyRoles.Splitter);
        public bool IsExplosive => roles.HasFlag(EnemyRoles.Explosive);
        public bool IsWaste => roles.HasFlag(EnemyRoles.Waste);

        /// <summary>Archers and bosses attack with techs.</summary>
        public bool RequiresTechs => IsArcher || IsBoss;
    }

    public class EnemyTemDb : ScriptableObject
    {
        public List<EnemyTemSo> temList = new();
    }

    public class PlayableTemDb : ScriptableObject
    {
        public List<PlayableTemSo> temList = new();
    }
}

namespace Il2CppContent.Scripts.Instances.Entities.Enemies.Behaviours.Values
{
    public class ArcherValues
    {
        public float detectionAngle;
        public float minDistance;
        public float maxDistance;
        public EnemyTechSo.EnemyTechEnum archerTech;
    }

    public class HealerValues
    {
        public float minDistance;
        public float maxDistance;
    }

    public class SplitterValues
    {
        public TemEnum splittedTem;
        public int splitAmount;
        public int splitTimes;
        public float splittedSize;
    }
}

namespace Il2CppContent.Scripts.Data_Management.Bosses
{
    public class BossAction
    {
        public enum ActionBehaviour { Attack, Move }

        public EnemyTechSo.EnemyTechEnum enemyTech;
        public ActionBehaviour actionBehaviour;
        public bool launchStanding;
        public float minDuration;
        public float maxDuration;
    }

    public class BossSequence
    {
        public List<BossAction> bossActions = new();
    }

    public class BossSequenceWithProbability
    {
        public BossSequence bossSequence;
        public float probability;
    }

    public class BossSection
    {
        public float minSectionHealth;
        public float maxSectionHealth;
        public List<BossSequenceWithProbability> sequences = new();
    }

    public class BossBehaviourSo : ScriptableObject
    {
        public BossAction initialAction;
        public List<BossSection> bossSections = new();
        public List<BossSequenceWithProbability> sequences = new();
        public float healthLoss;
    }
}
