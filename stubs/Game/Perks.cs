/*
 * Stand-in for the game's perks: techniques, gears and glitches with their dbs, modifiers and
 * stats. Plain data holders; computed members (names, rarity levels, Has… flags) read the
 * object's own fields.
 */
using System;
using Il2CppContent.Scripts.Data_Management.Elements;
using Il2CppContent.Scripts.Data_Management.Modifiers;
using Il2CppContent.Scripts.Data_Management.Perks;
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Data_Management.StatusConditions;
using Il2CppContent.Scripts.Data_Management.Stats;
using Il2CppContent.Scripts.Utils.Interfaces;
using Il2CppContent.Scripts.Utils.Scriptables;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using Il2CppContent.Scripts.Zenject.Services.GameData.SaveFiles.GlobalGameData;
using Il2CppContent.UI.Widgets.IngameBuildDisplayer.Scripts.Elements;
using Il2CppSystem.Collections.Generic;
using UnityEngine;

namespace Il2CppContent.Scripts.Zenject.Services.GameData.SaveFiles.GlobalGameData
{
    public enum Availability { Available, Locked }
}

namespace Il2CppContent.Scripts.Utils.Interfaces
{
    public enum TargetType { Nearest, Random }
}

namespace Il2CppContent.Scripts.Utils.Scriptables
{
    public enum SynergyMode { None, Combined }
}

namespace Il2CppContent.UI.Widgets.IngameBuildDisplayer.Scripts.Elements
{
    public enum AffectionMode { Flat, Percentage }
}

namespace Il2CppContent.Scripts.Data_Management.Stats
{
    public class StatSo : ScriptableObject
    {
        public enum StatType { Health, Damage, Speed, Armor }
    }

    public class StatDb : ScriptableObject
    {
    }
}

namespace Il2CppContent.Scripts.Data_Management.Modifiers
{
    public class Modifier
    {
        public enum ModifierType { Stat, Tech }
        public enum ModifierMode { Permanent, Timed }
        public enum ModifierDisplayMode { Number, Percent }
        public enum TechStat { Damage, Cooldown }

        public StatSo.StatType affectedStat;
        public TechStat techAffectedStat;
        public PlayerTechSo.PlayerTechEnum affectedTech;
        public AffectionMode affectionMode;
        public ModifierType modifierType;
        public ModifierMode modifierMode;
        public ModifierDisplayMode modifierDisplayMode;
        public TemEnum affectedTem;
        public float modifierValue;
        public float duration;
        public float incrementalTime;
        public float decrementalTime;
        public bool invertSign;
        public bool clearModifiers;
        public string uniqueID;

        /// <summary>The display name of the stat the modifier acts on.</summary>
        public string StatName => modifierType == ModifierType.Tech ? techAffectedStat.ToString() : affectedStat.ToString();
    }

    public class ModifierList
    {
        public List<Modifier> modifierList = new();
    }

    public class DisplayableValue
    {
        public float Value;
        public Modifier.ModifierDisplayMode displayMode;
        public bool invertSign;
    }
}

namespace Il2CppContent.Scripts.Data_Management.Perks
{
    public class PerkSo : ScriptableObject
    {
        public class PerkCustomActionValues
        {
            public AffectionMode AffectionMode;
            public DisplayableValue Value;
            public bool requiresSecondaryValue;
            public DisplayableValue SecondaryValue;
            public DisplayableValue Probability;
            public DisplayableValue Duration;
            public DisplayableValue Rate;

            public bool HasProbability => Probability != null;
            public bool HasDuration => Duration != null;
            public bool HasRate => Rate != null;
        }

        public int ID;
        public string perkName;
        public Sprite sprite;
        public Availability availability;
        public bool isStarter;
        public bool isVariant;
        public int rarity;
        public int maxLevel;
        public List<ModifierList> globalStatsPerLevel = new();
        public bool requiresCustomActions;
        public Dictionary<int, PerkCustomActionValues> actionValuesPerLevel = new();
        public bool hasRequirements;
        public List<StatSo.StatType> statRequirements = new();
        public List<PerkSo> buildRequirements = new();

        public string Name => perkName;
    }
}

namespace Il2CppContent.Scripts.Data_Management.Perks.Techniques
{
    public class TechSo : PerkSo
    {
        public enum TechClass { Attack, Support }
        public enum TechType { Projectile, Area }

        public TechClass techClass;
        public TechType techType;
        public StatusConditionSo.StatusConditionType statusCondition;
    }

    public class PlayerTechSo : TechSo
    {
        public enum PlayerTechEnum { None, Tech001, Tech002, Tech003 }

        public PlayerTechEnum playerTechEnum;
        public SynergyMode synergyMode;
        public TargetType targetType;
        public ModifierList boostModifiers;
        public bool isSynergy;
        public bool isActive;
        public bool manualTrigger;
    }

    public class EnemyTechSo : TechSo
    {
        public enum EnemyTechEnum { None, EnemyTech001, EnemyTech002 }

        public EnemyTechEnum enemyTechEnum;
        public bool canBeBlocked;
        public ModifierList staticModifiers;
    }

    public class TechDb : ScriptableObject
    {
        public List<PlayerTechSo> playerTechs = new();
        public List<EnemyTechSo> enemyTechs = new();
    }
}

namespace Il2CppContent.Scripts.Data_Management.Perks.Gears
{
    public class GearSo : PerkSo
    {
        public enum GearEnum { None, Gear001, Gear002 }
        public enum GearGroup { Offense, Defense }
        public enum Rarity { Common, Rare, Legendary }

        public GearEnum gearEnum;
        public GearGroup gearGroup;
        public bool isExclusive;
        public bool uniquePerPlayer;
        public bool alwaysOnPool;
        public List<GearSo> excludedGears = new();
        public bool affectsAll;
        public bool affectsActive;
        public bool affectsTechs;
        public ElementSo.ElementType affectedElement;
        public List<TechSo> affectedTechs = new();
        public bool hasSpecificDependency;
        public List<PlayerTechSo.PlayerTechEnum> specificDependencies = new();
        public float requirementToBeat;

        // Stand-in rule: each rarity starts one level higher, and every level is capped at maxLevel.
        public int GetMinLevelForRarity(Rarity rarity) => Math.Min(maxLevel, 1 + (int)rarity);

        public int GetMaxLevelForRarity(Rarity rarity) => Math.Min(maxLevel, 2 + (int)rarity);

        public int GetReplacementLevelForRarity(Rarity rarity) => Math.Max(1, GetMinLevelForRarity(rarity) - 1);
    }

    public class GearDb : ScriptableObject
    {
        public List<GearSo> gears = new();
    }
}

namespace Il2CppContent.Scripts.Data_Management.Perks.Glitches
{
    public class GlitchSo : PerkSo
    {
        public enum GlitchType { Minor, Major }
        public enum GlitchMode { Buff = 1, Debuff = 2 }

        public GlitchType glitchType;
        public List<PerkSo> buffedPerks = new();
        public List<PerkSo> debuffedPerks = new();
        public List<PerkSo> neutralPerks = new();
        public bool canBlockPerks;
        public List<PerkSo> perksToBlock = new();
        public List<StatSo.StatType> statsToBlock = new();
    }

    public class GlitchDb : ScriptableObject
    {
        public List<GlitchSo> glitches = new();
    }
}
