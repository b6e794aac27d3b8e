/*
 * Flattens one achievement (kudo) asset into a read-only record for export. Every enum field
 * passes through ExtractFormat.Wrap, localized names and descriptions come from the shared
 * TermTable keyed by the kudo's id, and sprite names come from ExtractFormat.SpriteName. All of
 * the work happens once, in the constructor; the properties are get-only and never change
 * afterwards. Fields that depend on an optional reward or target object are left null when that
 * object is absent or not flagged as present.
 */
using Il2CppContent.Scripts.Data_Management.Kudos;
using Il2CppContent.Scripts.Data_Management.Pickups;
using Il2CppContent.Scripts.Data_Management.Stages;
using Il2CppContent.Scripts.Data_Management.Tems;
using SwarmKit.Data.Services;
using System.Collections.Generic;

namespace SwarmKit.Data.Models
{
    public sealed class KudoExtract
    {
        /// <summary>
        /// Reads every field from the kudo asset in a single pass. The terms table is used only for
        /// the two localized lookups near the end.
        /// </summary>
        public KudoExtract(KudoSo kudo, TermTable terms)
        {
            RequiredAction = ExtractFormat.Wrap(kudo.requiredAction);
            BuildCondition = ExtractFormat.Wrap(kudo.buildCondition);
            DamageTarget = ExtractFormat.Wrap(kudo.damageTarget);
            EnemyCategory = ExtractFormat.Wrap(kudo.enemyCategory);
            GameMode = ExtractFormat.Wrap(kudo.gameMode);
            HideIngameProgress = kudo.hideIngameProgress;
            IsDemoContent = kudo.isDemoContent;
            Id = kudo.id;
            IsStarter = kudo.isStarter;
            IsTimed = kudo.isTimed;
            Group = ExtractFormat.Wrap(kudo.kudosGroup);
            OrderIndex = kudo.orderIndex;
            // The three pansun reward values all come from the same optional reward object, so
            // they are either all set or all null together. For example, a kudo with no pansun
            // reward exports null amount, type and label.
            PansunRewardAmount = kudo.pansunReward?.amount;
            PansunRewardType = kudo.pansunReward is null ? null : (int)kudo.pansunReward.ItemType;
            PansunRewardTypeLabel = kudo.pansunReward?.ItemType.ToString();
            PerkType = ExtractFormat.Wrap(kudo.perkType);
            RewardType = ExtractFormat.Wrap(kudo.rewardType);
            RequiresCorruption = kudo.requiresCorruption;
            SingleGame = kudo.singleGame;
            Stage = ExtractFormat.Wrap(kudo.stageSubgroup);
            RequiredCorruption = kudo.requiredCorruption;
            RequiresMaxCorruption = kudo.requiresMaxCorruption;
            // RewardId is null when the kudo has no reward object; otherwise it is that object's
            // ID.
            RewardId = kudo.rewardSo?.ID;
            TargetAvailability = ExtractFormat.Wrap(kudo.targetAvailability);
            TargetGear = ExtractFormat.Wrap(kudo.targetGear);
            // Pickup, tech and tem targets are wrapped only when the matching Has flag is true and
            // are null otherwise. The perk target is exported only as the HasTargetPerk flag.
            TargetPickup = kudo.HasTargetPickup ? ExtractFormat.Wrap(kudo.targetPickup) : null;
            HasTargetPerk = kudo.HasTargetPerk;
            TargetTech = kudo.HasTargetTech ? ExtractFormat.Wrap(kudo.targetTech) : null;
            TargetTem = kudo.HasTargetTem ? ExtractFormat.Wrap(kudo.targetTem) : null;
            TargetValue = kudo.targetValue;
            TemSubgroup = ExtractFormat.Wrap(kudo.temSubgroup);
            TimeMode = ExtractFormat.Wrap(kudo.timeMode);
            TypeSubgroup = ExtractFormat.Wrap(kudo.typeSubgroup);
            WinCondition = ExtractFormat.Wrap(kudo.winCondition);
            // Id must already be assigned above, because both localization keys are built from it.
            Descriptions = terms.For(GameTerms.KudoDescription(Id));
            Names = terms.For(GameTerms.KudoName(Id));
            // Both sprite names are null when their owning object is missing, so SpriteName is
            // never reached through a null reward.
            RewardSprite = kudo.rewardSo is null ? null : ExtractFormat.SpriteName(kudo.rewardSo.sprite);
            PansunRewardIcon = kudo.pansunReward is null ? null : ExtractFormat.SpriteName(kudo.pansunReward.Icon);
        }

        public bool HasTargetPerk { get; }

        public Dictionary<string, string> Descriptions { get; }

        public EnumWrapper WinCondition { get; }

        public EnumWrapper TypeSubgroup { get; }

        public EnumWrapper TimeMode { get; }

        public EnumWrapper TemSubgroup { get; }

        public int TargetValue { get; }

        public EnumWrapper TargetTem { get; }

        public EnumWrapper TargetTech { get; }

        public EnumWrapper TargetPickup { get; }

        public EnumWrapper TargetGear { get; }

        public EnumWrapper TargetAvailability { get; }

        public int? RewardId { get; }

        public bool RequiresMaxCorruption { get; }

        public EnumWrapper Stage { get; }

        public bool SingleGame { get; }

        public bool RequiresCorruption { get; }

        public int RequiredCorruption { get; }

        public EnumWrapper RewardType { get; }

        public EnumWrapper PerkType { get; }

        public string? PansunRewardTypeLabel { get; }

        public int? PansunRewardType { get; }

        public int? PansunRewardAmount { get; }

        public int OrderIndex { get; }

        public EnumWrapper Group { get; }

        public bool IsTimed { get; }

        public bool IsStarter { get; }

        public int Id { get; }

        public bool IsDemoContent { get; }

        public bool HideIngameProgress { get; }

        public EnumWrapper GameMode { get; }

        public EnumWrapper EnemyCategory { get; }

        public EnumWrapper DamageTarget { get; }

        public EnumWrapper BuildCondition { get; }

        public EnumWrapper RequiredAction { get; }

        public Dictionary<string, string> Names { get; }

        public string? RewardSprite { get; }

        public string? PansunRewardIcon { get; }
    }
}
