/*
 * Finds the game's data table objects and hands them to other modules, either as the table objects
 * themselves or as lists of their entries. Each table property calls Find, which checks a per-type
 * cache, then asks Game.Resolve, then scans every loaded object of that type. An instance is
 * cached only if it passes the table's populated check, so tables that load late are found on a
 * later call. Several properties also fall back to a provider object, and the All properties turn
 * the Il2Cpp lists into managed lists. The shared cache is not locked, and InvalidateCache empties
 * it for every type at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Il2CppContent.Scripts.Data_Management.Challenges;
using Il2CppContent.Scripts.Data_Management.Difficulty;
using Il2CppContent.Scripts.Data_Management.Elements;
using Il2CppContent.Scripts.Data_Management.Glossary;
using Il2CppContent.Scripts.Data_Management.Kudos;
using Il2CppContent.Scripts.Data_Management.Localization;
using Il2CppContent.Scripts.Data_Management.Perks.Gears;
using Il2CppContent.Scripts.Data_Management.Perks.Glitches;
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Data_Management.Pickups;
using Il2CppContent.Scripts.Data_Management.Recipes;
using Il2CppContent.Scripts.Data_Management.StatusConditions;
using Il2CppContent.Scripts.Data_Management.Stages;
using Il2CppContent.Scripts.Data_Management.Stats;
using Il2CppContent.Scripts.Data_Management.Tems;
using Il2CppContent.Scripts.Data_Management.Traits;
using Il2CppContent.Scripts.Zenject.Services.Localization.Providers;
using Il2CppContent.Scripts.Zenject.Systems.Challenges.Providers;
using Il2CppContent.Scripts.Zenject.Systems.Difficulty.Providers;
using Il2CppContent.Scripts.Zenject.Systems.StatusConditions.Providers;
using Il2CppContent.Scripts.Zenject.Systems.Traits.Providers;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using SwarmKit.Services;
using UnityEngine;

namespace SwarmKit.Data.Services
{
    /// <summary>
    /// Typed access to the game's data tables (ScriptableObject databases). One source of truth for
    /// every module that needs to iterate enemies, tems, techs, etc., instead of each one
    /// re-implementing a FindObjectsOfTypeAll loop.
    ///
    /// Resolution order for most tables: a live instance found through <see cref="Game.Resolve{T}"/>
    /// first, otherwise the first loaded instance via Resources.FindObjectsOfTypeAll.
    /// Tables that need a populated list (EnemyTemDb.temList, TraitDb.traitList, ...) check for that;
    /// an instance that is still empty is returned but not cached, so the lookup is retried next time.
    ///
    /// Instances are cached per type on first successful lookup. Call
    /// <see cref="InvalidateCache"/> if content has changed.
    /// </summary>
    public static class GameDb
    {
        // ---- Tables whose useful content is a populated inner list (List<T> fields on the db itself) ----

        /// <summary>All enemies ("tem"s) known to the game.</summary>
        public static EnemyTemDb? Enemies => Find<EnemyTemDb>(db => db.temList?.Count > 0);

        /// <summary>All playable characters.</summary>
        public static PlayableTemDb? Playables => Find<PlayableTemDb>(db => db.temList?.Count > 0);

        /// <summary>All player + enemy techniques.</summary>
        public static TechDb? Techs => Find<TechDb>(db => db.playerTechs?.Count > 0);

        /// <summary>All kudos.</summary>
        public static KudoDb? Kudos => Find<KudoDb>(db => db.kudos?.Count > 0);

        /// <summary>All recipes.</summary>
        public static RecipeDb? Recipes => Find<RecipeDb>(db => db.recipes?.Count > 0);

        /// <summary>All stages.</summary>
        public static StageDb? Stages => Find<StageDb>(db => db.stages?.Count > 0);

        // ---- Tables resolved without a populated check ----

        /// <summary>All gears.</summary>
        public static GearDb? Gears => Find<GearDb>();

        /// <summary>All glitches.</summary>
        public static GlitchDb? Glitches => Find<GlitchDb>();

        /// <summary>All elements.</summary>
        public static ElementDb? Elements => Find<ElementDb>();

        /// <summary>All stat types.</summary>
        public static StatDb? Stats => Find<StatDb>();

        /// <summary>All pickup kinds.</summary>
        public static PickupDb? Pickups => Find<PickupDb>();

        /// <summary>
        /// All traits. Prefers an instance with a populated <see cref="TraitDb.traitList"/>.
        /// </summary>
        public static TraitDb? Traits
        {
            // The provider fallback is only reached when Find returns null. That happens when
            // neither Game.Resolve nor the scan finds any TraitDb, because Find also returns an
            // instance that is still empty.
            get
            {
                var db = Find<TraitDb>(d => d.traitList?.Count > 0);
                if (db != null) return db;

                // Nothing found directly -- fall back to the provider's db.
                // A db taken from the provider never goes into the cache, so each read of Traits
                // runs the provider lookup again.
                return Game.Resolve<TraitProvider>()?.traitDb;
            }
        }

        /// <summary>All status conditions.</summary>
        public static StatusConditionDb? StatusConditions
        {
            get
            {
                // A null statusConditions list fails the check just as an empty one does:
                // null?.Count gives null, and null > 0 is false.
                var db = Find<StatusConditionDb>(d => d.statusConditions?.Count > 0);
                if (db != null) return db;
                // As with Traits, this result is not cached, and a provider that is null or
                // unresolved gives null.
                return Game.Resolve<StatusConditionProvider>()?.statusConditionDb;
            }
        }

        /// <summary>The localization term db.</summary>
        public static LocalizationTermDb? LocalizationTerms
        {
            get
            {
                // No populated check here, so any instance that is found gets cached the first
                // time, even one that is still empty.
                var db = Find<LocalizationTermDb>();
                if (db != null) return db;
                return Game.Resolve<LocalizationProvider>()?.localizationTermDb;
            }
        }

        /// <summary>The difficulty data.</summary>
        public static DifficultyDataSo? DifficultyData
        {
            get
            {
                // The first DifficultyDataSo found is cached without any content check. The
                // provider is asked only when no instance is found at all.
                var db = Find<DifficultyDataSo>();
                if (db != null) return db;
                return Game.Resolve<DifficultyDataProvider>()?.difficultyDataSo;
            }
        }

        /// <summary>All challenges.</summary>
        public static ChallengeDb? Challenges
        {
            get
            {
                // The provider is asked only when Find finds no ChallengeDb at all. An empty
                // instance is returned as it is.
                var db = Find<ChallengeDb>(d => d.challenges?.Count > 0);
                if (db != null) return db;
                return Game.Resolve<ChallengeProvider>()?.challengeDb;
            }
        }

        /// <summary>All glossary terms.</summary>
        public static GlossaryTermDb? Glossary
        {
            get
            {
                var db = Find<GlossaryTermDb>(d => d.glossaryTerms?.Count > 0);
                if (db != null) return db;
                // This fallback goes through the LocalizationTerms property, so it may itself end
                // at the localization provider. The glossary db is then read from whichever
                // localization db that gives.
                return LocalizationTerms?.glossaryTermDb;
            }
        }

        // ---- Managed projections of Il2Cpp lists (all static, "what's loaded" right now) ----

        /// <summary>All enemies as managed <see cref="EnemyTemSo"/>s. Empty if the db isn't reachable.</summary>
        public static IReadOnlyList<EnemyTemSo> AllEnemies => Enemies?.temList.ToManaged() ?? new List<EnemyTemSo>();

        /// <summary>All playable characters as managed <see cref="PlayableTemSo"/>s.</summary>
        public static IReadOnlyList<PlayableTemSo> AllPlayables => Playables?.temList.ToManaged() ?? new List<PlayableTemSo>();

        /// <summary>All player techniques as managed <see cref="PlayerTechSo"/>s.</summary>
        public static IReadOnlyList<PlayerTechSo> AllPlayerTechs => Techs?.playerTechs.ToManaged() ?? new List<PlayerTechSo>();

        /// <summary>All enemy techniques as managed <see cref="EnemyTechSo"/>s.</summary>
        public static IReadOnlyList<EnemyTechSo> AllEnemyTechs => Techs?.enemyTechs.ToManaged() ?? new List<EnemyTechSo>();

        /// <summary>All kudos as managed <see cref="KudoSo"/>s.</summary>
        public static IReadOnlyList<KudoSo> AllKudos => Kudos?.kudos.ToManaged() ?? new List<KudoSo>();

        /// <summary>All glitches as managed <see cref="GlitchSo"/>s.</summary>
        public static IReadOnlyList<GlitchSo> AllGlitches => Glitches?.glitches.ToManaged() ?? new List<GlitchSo>();

        /// <summary>All gears as managed <see cref="GearSo"/>s.</summary>
        public static IReadOnlyList<GearSo> AllGears => Gears?.gears.ToManaged() ?? new List<GearSo>();

        /// <summary>All traits across every <see cref="TraitSo.TraitType"/> bucket, ordered by type and flattened.</summary>
        public static IReadOnlyList<TraitSo> AllTraits
        {
            get
            {
                // Going through Traits means this can get its db from either Find or
                // TraitProvider.
                var db = Traits;
                if (db == null) return new List<TraitSo>();
                // The entries of traitList are pairs whose Value is a list. Pairs are sorted by
                // Key, their lists are joined, and null entries are dropped. For example, keys B
                // and A holding [t3] and [t1, null] give [t1, t3]. A new list is built on every
                // read.
                return db.traitList.ToManaged().OrderBy(pair => pair.Key).SelectMany(pair => pair.Value.ToManaged()).Where(t => t != null).ToList();
            }
        }

        /// <summary>All elements as managed <see cref="ElementSo"/>s.</summary>
        public static IReadOnlyList<ElementSo> AllElements => Elements?.elements.ToManaged() ?? new List<ElementSo>();

        /// <summary>All challenges as managed <see cref="ChallengeSo"/>s.</summary>
        public static IReadOnlyList<ChallengeSo> AllChallenges => Challenges?.challenges.ToManaged() ?? new List<ChallengeSo>();

        /// <summary>All status conditions as managed <see cref="StatusConditionSo"/>s.</summary>
        public static IReadOnlyList<StatusConditionSo> AllStatusConditions => StatusConditions?.statusConditions.ToManaged() ?? new List<StatusConditionSo>();

        /// <summary>All glossary terms as managed <see cref="GlossaryTermSo"/>s.</summary>
        public static IReadOnlyList<GlossaryTermSo> AllGlossaryTerms => Glossary?.glossaryTerms.ToManaged() ?? new List<GlossaryTermSo>();

        /// <summary>All recipes as managed <see cref="RecipeSo"/>s.</summary>
        public static IReadOnlyList<RecipeSo> AllRecipes => Recipes?.recipes.ToManaged() ?? new List<RecipeSo>();

        /// <summary>All stages as managed <see cref="StageSo"/>s.</summary>
        public static IReadOnlyList<StageSo> AllStages
        {
            get
            {
                var db = Stages;
                // The scan below is reached only when Stages returns null. A StageDb that is found
                // but empty returns its empty list here.
                if (db != null) return db.stages.ToManaged();

                try
                {
                    // The scan returns every loaded StageSo in whatever order Unity reports them.
                    // If the scan throws, the catch gives an empty array instead.
                    return Resources.FindObjectsOfTypeAll<StageSo>().ToManaged();
                }
                catch { return Array.Empty<StageSo>(); }
            }
        }

        /// <summary>Stage for the given <see cref="StageSo.StageEnum"/>, if one exists.</summary>
        public static StageSo? FindStage(StageSo.StageEnum stage) => AllStages.FirstOrDefault(s => s.stageName == stage);

        // ---- Internals ----

        private static readonly Dictionary<Type, Il2CppObjectBase> Cache = new();

        /// <summary>Resolve + cache one of the managed db types. <paramref name="isPopulated"/> lets us skip caching
        /// instances that don't have content yet.</summary>
        private static T? Find<T>(Func<T, bool>? isPopulated = null) where T : Il2CppObjectBase
        {
            // The cache is keyed by the exact type, and the is-T test guards the cast. A cached
            // entry is returned without running the populated check again.
            if (Cache.TryGetValue(typeof(T), out var cached) && cached is T hit)
                return hit;

            // The live resolver is tried first. The scan of loaded objects runs only when the
            // resolver gives null.
            var found = Game.Resolve<T>() ?? FindLoaded<T>();

            if (found == null)
                return null;

            // Safe turns an exception thrown by the predicate into false. A table whose list
            // throws when read is then treated as not yet populated, not as a failure.
            if (isPopulated != null && !Safe(() => isPopulated(found)))
            {
                // An instance exists but is still empty; don't cache it so the next call looks again.
                SwarmKitLog.Debug($"{typeof(T).Name} found but still empty — retrying later.");
                // The caller still gets the empty instance. Every later call repeats the resolve,
                // the scan and this debug log until the check passes.
                return found;
            }

            // This is reached when there is no predicate or the predicate passed. Later calls then
            // return this instance until InvalidateCache runs, even if its content changes.
            Cache[typeof(T)] = found;
            return found;
        }

        private static T? FindLoaded<T>() where T : Il2CppObjectBase
        {
            try
            {
                // Il2CppType.Of gives the Il2Cpp type for the search, so the result is an array of
                // base objects that still has to be cast.
                var found = Resources.FindObjectsOfTypeAll(Il2CppType.Of<T>());

                for (var i = 0; i < found.Length; i++)
                {
                    // TryCast gives null for an object that is not a T. The loop skips it and
                    // returns the first one that casts.
                    var cast = found[i].TryCast<T>();
                    if (cast != null) return cast;
                }
            }
            catch (Exception ex)
            {
                // Errors from the scan are logged at debug level and not rethrown, so Find sees
                // this the same as nothing being loaded.
                SwarmKitLog.Debug($"FindObjectsOfTypeAll({typeof(T).Name}) failed: {ex.Message}");
            }

            // Reached when nothing is found, when nothing casts, or after an exception.
            return null;
        }

        private static bool Safe(Func<bool> predicate)
        {
            // Every exception becomes false, so a predicate that cannot be evaluated counts the
            // same as an empty table.
            try { return predicate(); }
            catch { return false; }
        }

        /// <summary>Forget cached instances. Useful if something re-created a db after a scene load.</summary>
        public static void InvalidateCache() => Cache.Clear();
    }
}
