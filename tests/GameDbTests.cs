/*
 * GameDb's table look-ups on the stand-in game: resolution order, caching and retry, provider
 * fallbacks and the managed projections.
 */
using Il2CppContent.Scripts.Data_Management.Challenges;
using Il2CppContent.Scripts.Data_Management.Difficulty;
using Il2CppContent.Scripts.Data_Management.Glossary;
using Il2CppContent.Scripts.Data_Management.Localization;
using Il2CppContent.Scripts.Data_Management.Stages;
using Il2CppContent.Scripts.Data_Management.StatusConditions;
using Il2CppContent.Scripts.Data_Management.Tems;
using Il2CppContent.Scripts.Data_Management.Traits;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using Il2CppContent.Scripts.Zenject.Services.Localization.Providers;
using Il2CppContent.Scripts.Zenject.Systems.Challenges.Providers;
using Il2CppContent.Scripts.Zenject.Systems.Difficulty.Providers;
using Il2CppContent.Scripts.Zenject.Systems.StatusConditions.Providers;
using Il2CppContent.Scripts.Zenject.Systems.Traits.Providers;
using Il2CppZenject;
using SwarmKit.Data.Services;
using UnityEngine;
using Xunit;
using static Il2CppContent.Scripts.Data_Management.Traits.TraitSo;

namespace SwarmKit.Data.Tests;

public class GameDbTests : World
{
	/// <summary>
	/// The project-wide container that tests bind tables and providers into; the World constructor
	/// unbinds it before each test.
	/// </summary>
	private static DiContainer Container => ProjectContext.Instance.Container;

	/// <summary>A db that only a provider holds: created, then unloaded so no scan finds it.</summary>
	private static T Unloaded<T>(T db) where T : UnityEngine.Object
	{
		// The returned reference is still compared by identity with Assert.Same below.
		UnityEngine.Object.DestroyImmediate(db);
		return db;
	}

	[Fact]
	public void AllEnemies_reads_the_loaded_enemy_db()
	{
		var enemy = new EnemyTemSo { temEnum = TemEnum.Tem002 };
		new EnemyTemDb { temList = L(enemy) };

		// Assert.Single also checks that the loaded db yields exactly one enemy.
		Assert.Same(enemy, Assert.Single(GameDb.AllEnemies));
	}

	[Fact]
	public void The_container_is_asked_before_the_loaded_objects()
	{
		new StageDb { stages = L(new StageSo()) };
		// Both stage dbs are loaded, but only the bound one is expected back, so a binding
		// outranks any scan.
		var bound = new StageDb { stages = L(new StageSo()) };
		Container.BindInstance(bound);

		Assert.Same(bound, GameDb.Stages);
	}

	[Fact]
	public void An_empty_table_is_retried_and_a_populated_one_cached_until_InvalidateCache()
	{
		// With nothing loaded, Enemies is null while AllEnemies is an empty sequence rather than
		// null.
		Assert.Null(GameDb.Enemies);
		Assert.Empty(GameDb.AllEnemies);

		var empty = new EnemyTemDb();
		// An empty db is returned but not cached: after it is destroyed, the next lookup finds the
		// newly created populated one.
		Assert.Same(empty, GameDb.Enemies);
		UnityEngine.Object.DestroyImmediate(empty);
		var late = new EnemyTemDb { temList = L(new EnemyTemSo()) };
		Assert.Same(late, GameDb.Enemies);

		UnityEngine.Object.DestroyImmediate(late);
		var replacement = new EnemyTemDb { temList = L(new EnemyTemSo()) };
		// A populated db is cached: the destroyed one is still returned, and the replacement
		// appears only after InvalidateCache.
		Assert.Same(late, GameDb.Enemies);
		GameDb.InvalidateCache();
		Assert.Same(replacement, GameDb.Enemies);
	}

	[Fact]
	public void Tables_missing_from_the_scene_fall_back_to_their_providers()
	{
		var traits = Unloaded(new TraitDb());
		var statuses = Unloaded(new StatusConditionDb());
		var glossary = Unloaded(new GlossaryTermDb());
		// No glossary provider is bound, so the Glossary expectation can only be met through this
		// localization db's glossaryTermDb.
		var localization = Unloaded(new LocalizationTermDb { glossaryTermDb = glossary });
		var difficulty = Unloaded(new DifficultyDataSo());
		var challenges = Unloaded(new ChallengeDb());
		Container.BindInstance(new TraitProvider { traitDb = traits });
		Container.BindInstance(new StatusConditionProvider { statusConditionDb = statuses });
		Container.BindInstance(new LocalizationProvider { localizationTermDb = localization });
		Container.BindInstance(new DifficultyDataProvider { difficultyDataSo = difficulty });
		Container.BindInstance(new ChallengeProvider { challengeDb = challenges });

		Assert.Same(traits, GameDb.Traits);
		Assert.Same(statuses, GameDb.StatusConditions);
		Assert.Same(localization, GameDb.LocalizationTerms);
		Assert.Same(difficulty, GameDb.DifficultyData);
		Assert.Same(challenges, GameDb.Challenges);
		Assert.Same(glossary, GameDb.Glossary);

		// A loaded table, even an empty one, wins over the provider.
		var loaded = new TraitDb();
		Assert.Same(loaded, GameDb.Traits);
	}

	[Fact]
	public void AllTraits_orders_the_buckets_by_type_and_drops_null_entries()
	{
		var regular = new TraitSo();
		var personal = new TraitSo();
		var global = new TraitSo();
		var db = new TraitDb();
		// The buckets are filled out of type order and Regular holds a null; the expected result
		// is Regular, then PrestigePersonal, then PrestigeGlobal, with the null gone.
		db.traitList[TraitType.PrestigeGlobal] = L(global);
		db.traitList[TraitType.Regular] = L(regular, null!);
		db.traitList[TraitType.PrestigePersonal] = L(personal);

		Assert.Equal(new[] { regular, personal, global }, GameDb.AllTraits);
	}

	[Fact]
	public void Without_a_stage_db_the_loaded_stages_are_used_and_FindStage_picks_by_name()
	{
		var first = new StageSo { stageName = StageSo.StageEnum.Stage01 };
		var second = new StageSo { stageName = StageSo.StageEnum.Stage02 };

		// No StageDb exists, so the loaded stages themselves are listed, in the order they were
		// created.
		Assert.Equal(new[] { first, second }, GameDb.AllStages);
		Assert.Same(second, GameDb.FindStage(StageSo.StageEnum.Stage02));
		// A name that matches no stage gives null, not an exception.
		Assert.Null(GameDb.FindStage(StageSo.StageEnum.None));
	}
}
