/*
 * Stand-in for the game's remaining tables: elements and their damage table, status conditions and
 * their combination table, kudos, pickups, recipes, glossary and localization dbs, traits, and the
 * Zenject providers that hold some of those dbs. Plain data holders; the look-ups, names and Has…
 * flags read the object's own fields.
 */
using Il2CppContent.Scripts.Data_Management.Elements;
using Il2CppContent.Scripts.Data_Management.Glossary;
using Il2CppContent.Scripts.Data_Management.Modifiers;
using Il2CppContent.Scripts.Data_Management.Perks;
using Il2CppContent.Scripts.Data_Management.Perks.Gears;
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Data_Management.Pickups;
using Il2CppContent.Scripts.Data_Management.Stages;
using Il2CppContent.Scripts.Data_Management.Stats;
using Il2CppContent.Scripts.Data_Management.StatusConditions;
using Il2CppContent.Scripts.Data_Management.Tems;
using Il2CppContent.Scripts.Data_Management.Traits;
using Il2CppContent.Scripts.Instances.Techs;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using Il2CppContent.Scripts.Zenject.Services.CombatResolver;
using Il2CppContent.Scripts.Zenject.Services.GameData.SaveFiles.GlobalGameData;
using Il2CppSystem.Collections.Generic;
using UnityEngine;

namespace Il2CppContent.Scripts.Zenject.Services.CombatResolver
{
    public class CombatResolverService
    {
        public enum CombatTextType { Normal, Effective, Resisted }
    }
}

namespace Il2CppContent.Scripts.Data_Management.Elements
{
    public class ElementSo : ScriptableObject
    {
        public enum ElementType { None, Fire, Water, Nature }

        public ElementType elementType;
        public int ID;
        public int spriteID;
        public Sprite elementIcon;
        public Color colorType;
    }

    public class ElementTableSo : ScriptableObject
    {
        public class ElementRelation
        {
            public ElementSo.ElementType attacker;
            public ElementSo.ElementType defender;
            public CombatResolverService.CombatTextType result;
        }

        public List<ElementRelation> relations = new();
        public Dictionary<CombatResolverService.CombatTextType, float> damageMultipliers = new();

        /// <summary>The multiplier of a combat result; throws for a result the table has none for.</summary>
        public float GetDamageMultiplier(CombatResolverService.CombatTextType type) => damageMultipliers[type];

        /// <summary>The combat result of an attack; Normal where the table names no relation.</summary>
        public CombatResolverService.CombatTextType GetDamageMultiplierForElements(ElementSo.ElementType attacker, ElementSo.ElementType defender) =>
            relations.Find(r => r.attacker == attacker && r.defender == defender)?.result ?? CombatResolverService.CombatTextType.Normal;
    }

    public class ElementDb : ScriptableObject
    {
        public List<ElementSo> elements = new();
        public ElementTableSo elementTable;
    }
}

namespace Il2CppContent.Scripts.Instances.Techs
{
    public enum SpawnPosition { Target, Self }
}

namespace Il2CppContent.Scripts.Data_Management.StatusConditions
{
    public class StatusConditionSo : ScriptableObject
    {
        public enum StatusConditionType { None, Doomed, Trapped, Slowed, Frozen, Burnt, Poisoned }

        public StatusConditionType statusConditionType;
        public int ID;
        public bool worksOnBosses;
        public bool hasDuration;
        public float scaleModifier;
        public SpawnPosition spawnPosition;
        public float playerDuration, playerRate, playerBurnDivider, playerFrozenDivider, playerPoisonDivider;
        public Modifier playerArmorModifier, playerDamageModifier, playerSpeedModifier;
        public float enemyDuration, enemyRate, enemyBurnDivider, enemyFrozenDivider, enemyPoisonDivider;
        public Modifier enemyArmorModifier, enemyDamageModifier, enemySpeedModifier;

        public bool TickCondition { get; set; }
    }

    public class StatusConditionTableSo : ScriptableObject
    {
        public enum StatusConditionResolution { Keep, Replace, Cancel }

        public class StatusConditionCombination
        {
            public StatusConditionSo.StatusConditionType current;
            public StatusConditionSo.StatusConditionType incoming;
            public StatusConditionResolution resolution;
        }

        public List<StatusConditionCombination> combinations = new();

        /// <summary>What happens when <paramref name="incoming"/> hits a target that has <paramref name="current"/>; Keep where the table names no combination.</summary>
        public StatusConditionResolution GetResolution(StatusConditionSo.StatusConditionType current, StatusConditionSo.StatusConditionType incoming) =>
            combinations.Find(c => c.current == current && c.incoming == incoming)?.resolution ?? StatusConditionResolution.Keep;
    }

    public class StatusConditionDb : ScriptableObject
    {
        public List<StatusConditionSo> statusConditions = new();
        public StatusConditionTableSo statusConditionTable;
    }
}

namespace Il2CppContent.Scripts.Data_Management.Pickups
{
    public enum PickupType { None, Coin, Gem }

    public class PickupReward
    {
        public int amount;
        public PickupType ItemType;
        public Sprite Icon;
    }

    public class PickupDb : ScriptableObject
    {
    }
}

namespace Il2CppContent.Scripts.Data_Management.Kudos
{
    public class KudoSo : ScriptableObject
    {
        public enum KudoAction { Kill, Win }
        public enum BuildCondition { Any, Full }
        public enum DamageTarget { Any, Boss }
        public enum GameMode { Swarm, Endless }
        public enum KudosGroup { Progress, Combat }
        public enum PerkType { Tech, Gear }
        public enum RewardType { None, Perk, Pansun }
        public enum TimeMode { None, Under }
        public enum WinCondition { None, Survive }

        public int id;
        public int orderIndex;
        public KudoAction requiredAction;
        public BuildCondition buildCondition;
        public DamageTarget damageTarget;
        public EnemyTemSo.EnemyCategory enemyCategory;
        public GameMode gameMode;
        public KudosGroup kudosGroup;
        public PerkType perkType;
        public RewardType rewardType;
        public bool hideIngameProgress;
        public bool isDemoContent;
        public bool isStarter;
        public bool isTimed;
        public bool requiresCorruption;
        public int requiredCorruption;
        public bool requiresMaxCorruption;
        public bool singleGame;
        public PickupReward pansunReward;
        public PerkSo rewardSo;
        public StageSo.StageEnum stageSubgroup;
        public EnemyTemSo.EnemyCategory temSubgroup;
        public ElementSo.ElementType typeSubgroup;
        public Availability targetAvailability;
        public GearSo.GearEnum targetGear;
        public PickupType targetPickup;
        public PerkSo targetPerk;
        public PlayerTechSo.PlayerTechEnum targetTech;
        public TemEnum targetTem;
        public int targetValue;
        public TimeMode timeMode;
        public WinCondition winCondition;

        public bool HasTargetPickup => targetPickup != PickupType.None;
        public bool HasTargetPerk => targetPerk != null;
        public bool HasTargetTech => targetTech != PlayerTechSo.PlayerTechEnum.None;
        public bool HasTargetTem => targetTem != TemEnum.None;
    }

    public class KudoDb : ScriptableObject
    {
        public List<KudoSo> kudos = new();
    }
}

namespace Il2CppContent.Scripts.Data_Management.Recipes
{
    public class RecipeSo : ScriptableObject
    {
        public GearSo baseGear;
        public TechSo baseTech;
        public TechSo synergyTech;

        public string BaseGearName => baseGear?.Name;
        public string BaseTechName => baseTech?.Name;
        public string SynergyName => synergyTech?.Name;
        public Sprite BaseGearTexture => baseGear?.sprite;
        public Sprite BaseTechTexture => baseTech?.sprite;
        public Sprite SynergyTexture => synergyTech?.sprite;
    }

    public class RecipeDb : ScriptableObject
    {
        public List<RecipeSo> recipes = new();
    }
}

namespace Il2CppContent.Scripts.Data_Management.Glossary
{
    public class GlossaryTermSo : ScriptableObject
    {
        public int termID;
        public Sprite icon;
    }

    public class GlossaryTermDb : ScriptableObject
    {
        public List<GlossaryTermSo> glossaryTerms = new();
    }
}

namespace Il2CppContent.Scripts.Data_Management.Localization
{
    public class LocalizationTermDb : ScriptableObject
    {
        public GlossaryTermDb glossaryTermDb;
    }
}

namespace Il2CppContent.Scripts.Data_Management.Traits
{
    public class TraitSo : ScriptableObject
    {
        public enum TraitType { Regular, AdditionalTrait, PrestigePersonal, PrestigeGlobal }
        public enum TraitMode { Passive, OnHit }
        public enum TraitTarget { Self, Team }
        public enum BuildMode { Any, Matching }
        public enum GainApplyMode { Add, Multiply }
        public enum TraitModifierMode { Base, Boosted }

        public TemEnum traitTem;
        public int TemID;
        public TraitType traitType;
        public TraitMode traitMode;
        public TraitTarget target;
        public BuildMode buildMode;
        public StatSo.StatType inputStat;
        public PlayerTechSo.PlayerTechEnum affectedPlayerTech;
        public int TechID;
        public List<ElementSo.ElementType> affectedElements = new();
        public bool includeActiveTech;
        public float BaseValue;
        public bool hasStepGain;
        public float gainPerStep;
        public GainApplyMode gainApplyMode;
        public bool levelBased;
        public int levelRate;
        public float maxAmount;
        public bool hasDelay;
        public float delay;
        public bool hasAdditionalRate;
        public float additionalRate;
        public bool hasPercentageConversion;
        public float percentageConversion;
        public bool requiresCustomConfiguration;
        public Dictionary<TraitModifierMode, Modifier> modifiers = new();
        public bool hasExtraModifiers;
        public Dictionary<TraitModifierMode, Modifier> extraModifiers = new();
        public string description;
        public Sprite icon;
    }

    public class TraitDb : ScriptableObject
    {
        public Dictionary<TraitSo.TraitType, List<TraitSo>> traitList = new();
    }
}

namespace Il2CppContent.Scripts.Zenject.Services.Localization.Providers
{
    public class LocalizationProvider
    {
        public Il2CppContent.Scripts.Data_Management.Localization.LocalizationTermDb localizationTermDb;
    }
}

namespace Il2CppContent.Scripts.Zenject.Systems.Challenges.Providers
{
    public class ChallengeProvider
    {
        public Il2CppContent.Scripts.Data_Management.Challenges.ChallengeDb challengeDb;
    }
}

namespace Il2CppContent.Scripts.Zenject.Systems.Difficulty.Providers
{
    public class DifficultyDataProvider
    {
        public Il2CppContent.Scripts.Data_Management.Difficulty.DifficultyDataSo difficultyDataSo;
    }
}

namespace Il2CppContent.Scripts.Zenject.Systems.StatusConditions.Providers
{
    public class StatusConditionProvider
    {
        public StatusConditionDb statusConditionDb;
    }
}

namespace Il2CppContent.Scripts.Zenject.Systems.Traits.Providers
{
    public class TraitProvider
    {
        public TraitDb traitDb;
    }
}
