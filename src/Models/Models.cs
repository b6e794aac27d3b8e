/*
 * Flattens the game's boss, archer and challenge data into plain objects for export. Each
 * constructor copies the fields it needs from an Il2Cpp object and builds child extracts for
 * nested data. A boss behaviour holds sections and sequences, sections hold sequences, and
 * sequences hold actions. A challenge takes its texts from a TermTable loaded beforehand, so its
 * names cover every language without switching the live language.
 */
using SwarmKit.Data.Services;
using SwarmKit.Services;

namespace SwarmKit.Data.Models;

/// <summary>A temtem's archer values (enemy tem behaviour).</summary>
public sealed class ArcherValuesExtract
{
	public ArcherValuesExtract(Il2CppContent.Scripts.Instances.Entities.Enemies.Behaviours.Values.ArcherValues values)
	{
		DetectionAngle = values.detectionAngle;
		MaxDistance = values.maxDistance;
		MinDistance = values.minDistance;
		ArcherTech = values.archerTech.Wrap();
	}

	public EnumWrapper ArcherTech { get; }

	public float MinDistance { get; }

	public float MaxDistance { get; }

	public float DetectionAngle { get; }
}

/// <summary>An action of a boss sequence.</summary>
public sealed class BossActionExtract
{
	public BossActionExtract(Il2CppContent.Scripts.Data_Management.Bosses.BossAction action)
	{
		Tech = action.enemyTech.Wrap();
		Behaviour = action.actionBehaviour.Wrap();
		LaunchStanding = action.launchStanding;
		// MinAction and MaxAction carry the action's minDuration and maxDuration.
		MinAction = action.minDuration;
		MaxAction = action.maxDuration;
	}

	public float MaxAction { get; }

	public float MinAction { get; }

	public bool LaunchStanding { get; }

	public EnumWrapper Behaviour { get; }

	public EnumWrapper Tech { get; }
}

/// <summary>A boss's behaviour data: its initial action, sections and sequences.</summary>
public sealed class BossBehaviourExtract
{
	public BossBehaviourExtract(Il2CppContent.Scripts.Data_Management.Bosses.BossBehaviourSo so)
	{
		// A boss with no initial action exports null here.
		InitialAction = so.initialAction is null ? null : new BossActionExtract(so.initialAction);
		Sections = so.bossSections.Map(s => new BossSectionExtract(s));
		// These are the behaviour's own sequence list, read separately from the lists inside each
		// section.
		Sequences = so.sequences.Map(s => new BossSequenceWithProbabilityExtract(s));
		HealthLoss = so.healthLoss;
	}

	public float HealthLoss { get; }

	public List<BossSequenceWithProbabilityExtract> Sequences { get; }

	public List<BossSectionExtract> Sections { get; }

	public BossActionExtract? InitialAction { get; }
}

/// <summary>One health band of a boss and the sequences available in it.</summary>
public sealed class BossSectionExtract
{
	public BossSectionExtract(Il2CppContent.Scripts.Data_Management.Bosses.BossSection section)
	{
		MinHealth = section.minSectionHealth;
		MaxHealth = section.maxSectionHealth;
		Sequences = section.sequences.Map(s => new BossSequenceWithProbabilityExtract(s));
	}

	public float MaxHealth { get; }

	public float MinHealth { get; }

	public List<BossSequenceWithProbabilityExtract> Sequences { get; }
}

/// <summary>A candidate boss sequence with its probability.</summary>
public sealed class BossSequenceWithProbabilityExtract
{
	public BossSequenceWithProbabilityExtract(Il2CppContent.Scripts.Data_Management.Bosses.BossSequenceWithProbability sequence)
	{
		// A null bossSequence gives an empty action list rather than null.
		Actions = sequence.bossSequence?.bossActions.Map(a => new BossActionExtract(a)) ?? new();
		Probability = sequence.probability;
	}

	public float Probability { get; }

	public List<BossActionExtract> Actions { get; }
}

/// <summary>A challenge: its parameters, scaling per level, and (for Endless) its cycle modifiers.</summary>
public sealed class ChallengeExtract
{
	public ChallengeExtract(Il2CppContent.Scripts.Data_Management.Challenges.ChallengeSo challenge, TermTable terms)
	{
		Id = challenge.id;
		Type = challenge.challengeType.Wrap();
		IsActive = challenge.isActive;
		// Names and Descriptions are null when the table has no such term.
		Names = terms.For(GameTerms.ChallengeName(Id));
		Descriptions = terms.For(GameTerms.ChallengeDescription(Id));
		MaxLevel = challenge.maxLevel;
		CorruptionPerLevel = challenge.corruptionPerLevel.ToManaged();
		ModifiersPerLevel = ModifierExtract.PerLevel(challenge.modifiersPerLevel);
		var values = challenge.valuePerLevel.ToManaged();
		// A null or empty value list exports as null rather than an empty dictionary.
		ValuePerLevel = values is { Count: > 0 } ? values : null;
		// Boss boost is read only for Boss challenges, and extra attack behaviour only when the
		// challenge reports one; otherwise both are null.
		BossBoost = challenge.challengeType == Il2CppContent.Scripts.Data_Management.Challenges.ChallengeSo.ChallengeType.Boss
			? challenge.bossBoost.Wrap()
			: null;
		ExtraAttackBehaviour = challenge.HasExtraAttackBehaviour ? challenge.extraAttackBehaviour.Wrap() : null;
		// TryCast yields null for a challenge that is not an EndlessChallengeSo, which leaves
		// CycleModifiers null. For endless ones, each cycle key becomes its ToString text.
		var endless = challenge.TryCast<Il2CppContent.Scripts.Data_Management.Challenges.EndlessChallengeSo>();
		CycleModifiers = endless is not null
			? endless.cycleModifiers.ToManaged().ToDictionary(
				p => p.Key.ToString(),
				p => p.Value.Map(d => new EndlessModifierExtract(d)))
			: null;
	}

	public int Id { get; }

	public EnumWrapper Type { get; }

	public bool IsActive { get; }

	public Dictionary<string, string?>? Names { get; }

	public Dictionary<string, string?>? Descriptions { get; }

	public int MaxLevel { get; }

	public Dictionary<int, int> CorruptionPerLevel { get; }

	public List<List<ModifierExtract>> ModifiersPerLevel { get; }

	public Dictionary<int, float>? ValuePerLevel { get; }

	public EnumWrapper? BossBoost { get; }

	public EnumWrapper? ExtraAttackBehaviour { get; }

	public Dictionary<string, List<EndlessModifierExtract>>? CycleModifiers { get; }
}
