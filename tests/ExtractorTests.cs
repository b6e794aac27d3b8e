/*
 * The extractor on a small stand-in world: every section's file, a pending section, a failing one,
 * and the per-level stats of enemy techs.
 */
using System.Text.Json;
using Il2Cpp;
using Il2CppContent.Scripts.Data_Management.Challenges;
using Il2CppContent.Scripts.Data_Management.Difficulty;
using Il2CppContent.Scripts.Data_Management.Elements;
using Il2CppContent.Scripts.Data_Management.Glossary;
using Il2CppContent.Scripts.Data_Management.Kudos;
using Il2CppContent.Scripts.Data_Management.Modifiers;
using Il2CppContent.Scripts.Data_Management.Perks;
using Il2CppContent.Scripts.Data_Management.Perks.Gears;
using Il2CppContent.Scripts.Data_Management.Perks.Glitches;
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Data_Management.Recipes;
using Il2CppContent.Scripts.Data_Management.Stages;
using Il2CppContent.Scripts.Data_Management.StatusConditions;
using Il2CppContent.Scripts.Data_Management.Tems;
using Il2CppContent.Scripts.Data_Management.Traits;
using Il2CppContent.Scripts.Instances.Entities.Enemies.Behaviours.Values;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using Il2CppContent.Scripts.Zenject.Services.CombatResolver;
using SwarmKit.Data.Models;
using SwarmKit.Data.Services;
using Xunit;
using static Il2CppContent.Scripts.Data_Management.StatusConditions.StatusConditionSo;

namespace SwarmKit.Data.Tests;

/// <summary>
/// Each test starts from the emptied world that the World base constructor sets up, so only the
/// objects a test creates here are visible to the extractor.
/// </summary>
public class ExtractorTests : World
{
	/// <summary>
	/// Parses the file named after the section (Read(dir, "Enemies") reads dir/Enemies.json) and
	/// returns its root: an array for most sections here, an object for Difficulty and
	/// ElementTable.
	/// </summary>
	private static JsonElement Read(string dir, string name) =>
		JsonDocument.Parse(File.ReadAllText(Path.Combine(dir, name + ".json"))).RootElement;

	[Fact]
	public void ExtractAll_writes_every_section_of_a_loaded_world()
	{
		// Column 0 is English and column 1 French, and English becomes the current language; each
		// Term below gives its texts in that column order.
		var source = Source("English", "French");
		Term(source, "Temtem/M001", "Alpha", "Alpha-fr");
		Term(source, "Glossary/GLOSSARY_TERM_23", "Frozen", "Gelé");
		Term(source, "Traits/ALT_PERSONALTRAIT_001", "Second", "Second-fr");
		// One tech instance is shared by the playable, the tech db, the glitch and the recipe, so
		// several sections can be checked to point at it, by its name Spark or by its Tech001
		// label.
		var tech = new PlayerTechSo { ID = 3, perkName = "Spark", playerTechEnum = PlayerTechSo.PlayerTechEnum.Tech001 };
		// The dbs are created and not kept: the test relies on a new object being found among the
		// loaded ones, as the AllEnemies test in GameDbTests does too.
		new EnemyTemDb { temList = L(new EnemyTemSo { temEnum = TemEnum.Tem001, roles = EnemyTemSo.EnemyRoles.Archer, archerValues = new ArcherValues { maxDistance = 9 } }) };
		new PlayableTemDb { temList = L(new PlayableTemSo { temEnum = TemEnum.Tem002, basePlayerTech = tech }) };
		new TechDb { playerTechs = L(tech), enemyTechs = L(new EnemyTechSo { ID = 2 }) };
		new GearDb { gears = L(new GearSo { ID = 4, maxLevel = 5 }) };
		new GlitchDb { glitches = L(new GlitchSo { ID = 5, buffedPerks = L<PerkSo>(tech) }) };
		new GlossaryTermDb { glossaryTerms = L(new GlossaryTermSo { termID = 20 }) };
		new KudoDb { kudos = L(new KudoSo { id = 6, targetValue = 3 }) };
		new RecipeDb { recipes = L(new RecipeSo { synergyTech = tech }) };
		// The waves are given out of order, 30 then 10, and the Stages check expects the first
		// round to start at 10.
		new StageDb { stages = L(new StageSo { stageName = StageSo.StageEnum.Stage01, swarmWaves = L(new WaveSo { startTime = 30 }, new WaveSo { startTime = 10 }) }) };
		new DifficultyDataSo { spotsDifficultyMultiplier = new DifficultyMultiplier { twoPlayerMultiplier = 1.5f } };
		new ChallengeDb { maxCorruption = 10, challenges = L(new ChallengeSo { id = 1, challengeType = ChallengeSo.ChallengeType.Boss }) };
		var table = new ElementTableSo { relations = L(new ElementTableSo.ElementRelation { attacker = ElementSo.ElementType.Fire, defender = ElementSo.ElementType.Nature, result = CombatResolverService.CombatTextType.Effective }) };
		// damageMultipliers is keyed by result type; Effective gets 2, which the ElementTable
		// check reads back.
		table.damageMultipliers[CombatResolverService.CombatTextType.Effective] = 2f;
		new ElementDb { elements = L(new ElementSo { elementType = ElementSo.ElementType.Fire, colorType = new UnityEngine.Color(1, 0, 0, 1) }), elementTable = table };
		new StatusConditionDb
		{
			statusConditions = L(new StatusConditionSo { statusConditionType = StatusConditionType.Frozen, playerDuration = 4 }),
			statusConditionTable = new StatusConditionTableSo { combinations = L(new StatusConditionTableSo.StatusConditionCombination { current = StatusConditionType.Frozen, incoming = StatusConditionType.Burnt, resolution = StatusConditionTableSo.StatusConditionResolution.Cancel }) },
		};
		var traits = new TraitDb();
		// traitList is keyed by trait type, and only the additional-trait bucket is filled.
		traits.traitList[TraitSo.TraitType.AdditionalTrait] = L(new TraitSo { TemID = 1, traitType = TraitSo.TraitType.AdditionalTrait });
		var dir = TempDir();

		// Returns the paths of the files written, one per section that produced output.
		var written = Extractor.ExtractAll(dir);

		// Seventeen sections are expected to be written from this one world, one file each.
		Assert.Equal(17, written.Count);
		var enemy = Read(dir, "Enemies")[0];
		Assert.Equal("Tem001", enemy.GetProperty("Tem").GetProperty("Label").GetString());
		Assert.Equal("Alpha-fr", enemy.GetProperty("Names").GetProperty("French").GetString());
		// MaxDistance is read back as a float from the archer values, and IsArcher is expected
		// true from the Archer role.
		Assert.Equal(9, enemy.GetProperty("ArcherValues").GetProperty("MaxDistance").GetSingle());
		Assert.True(enemy.GetProperty("IsArcher").GetBoolean());
		Assert.Equal("Spark", Read(dir, "Playables")[0].GetProperty("BasePlayerTech").GetProperty("PerkName").GetString());
		Assert.Equal("Tech001", Read(dir, "Glitches")[0].GetProperty("BuffedPerks")[0].GetProperty("Label").GetString());
		Assert.Equal(3, Read(dir, "Gears")[0].GetProperty("RarityLevels").GetArrayLength());
		Assert.Equal(3, Read(dir, "Kudos")[0].GetProperty("TargetValue").GetInt32());
		Assert.Equal("Tech001", Read(dir, "Recipes")[0].GetProperty("Synergy").GetProperty("Label").GetString());
		Assert.Equal(10, Read(dir, "Stages")[0].GetProperty("Rounds")[0].GetProperty("StartTime").GetInt32());
		var difficulty = Read(dir, "Difficulty");
		Assert.Equal(1.5f, difficulty.GetProperty("SpotsMultiplier").GetProperty("TwoPlayers").GetProperty("All").GetSingle());
		Assert.Equal("Boss", difficulty.GetProperty("Challenges")[0].GetProperty("Type").GetProperty("Label").GetString());
		// The colour (1, 0, 0, 1) is expected as eight hex digits in RGBA order: each channel of 1
		// becomes FF, giving #FF0000FF.
		Assert.Equal("#FF0000FF", Read(dir, "Elements")[0].GetProperty("Color").GetString());
		var matchups = Read(dir, "ElementTable").GetProperty("Matchups").EnumerateArray().ToList();
		// Only one relation was set, yet nine matchups are expected, so the table holds entries
		// beyond the relations given; index 2 must carry the multiplier 2 set for Effective.
		Assert.Equal(9, matchups.Count);
		Assert.Equal(2f, matchups[2].GetProperty("Multiplier").GetSingle());
		var status = Read(dir, "StatusConditions")[0];
		// The French name is the French text of a glossary term added at the top, not a field of
		// the status object.
		Assert.Equal("Gelé", status.GetProperty("Names").GetProperty("French").GetString());
		Assert.Equal(4, status.GetProperty("OnPlayer").GetProperty("Duration").GetSingle());
		var resolutions = Read(dir, "StatusResolutions").EnumerateArray().ToList();
		// 49 rows are expected from a single combination; Single also fails if Frozen meeting
		// Burnt appeared more than once.
		Assert.Equal(49, resolutions.Count);
		Assert.Equal("Cancel", resolutions.Single(r => r.GetProperty("Current").GetProperty("Label").GetString() == "Frozen"
			&& r.GetProperty("Incoming").GetProperty("Label").GetString() == "Burnt").GetProperty("Resolution").GetProperty("Label").GetString());
		// Second is the English text of the Traits/ALT_PERSONALTRAIT_001 term added at the top.
		Assert.Equal("Second", Read(dir, "Traits")[0].GetProperty("AltDescriptions").GetProperty("English").GetString());
		// Alpha, the English text of the Temtem/M001 term, is expected at index 1 of TemtemNames.
		Assert.Equal("Alpha", Read(dir, "TemtemNames")[1].GetProperty("Names").GetProperty("English").GetString());
	}

	[Fact]
	public void A_pending_section_writes_nothing_and_a_failing_one_leaves_the_others_done()
	{
		// A default enemy and a gear whose affectedTechs is null; the test expects the gear
		// section to fail while the enemy-derived sections are still written.
		new EnemyTemDb { temList = L(new EnemyTemSo()) };
		new GearDb { gears = L(new GearSo { affectedTechs = null! }) };
		var dir = TempDir();

		var written = Extractor.ExtractAll(dir);

		// written lists only the two finished sections, Enemies first.
		Assert.Equal(new[] { "Enemies.json", "TemtemNames.json" }, written.Select(Path.GetFileName));
		// The disk is checked too, so a failing section leaves no partial file behind; Order is
		// needed because GetFiles gives no fixed order.
		Assert.Equal(new[] { "Enemies.json", "TemtemNames.json" }, Directory.GetFiles(dir).Select(Path.GetFileName).Order());
	}

	[Fact]
	public void EnemyTechExtract_drops_its_per_level_stats_when_every_level_is_empty()
	{
		// No I2 source exists in this test, so the table is loaded from no sources.
		var terms = TermTable.Load();
		var empty = new EnemyTechSo { globalStatsPerLevel = L(new ModifierList(), new ModifierList()) };
		var used = new EnemyTechSo { globalStatsPerLevel = L(new ModifierList(), new ModifierList { modifierList = L(new Modifier { modifierValue = 2 }) }) };

		// Two levels with no modifiers each are expected to collapse to a null Stats rather than a
		// list of empty levels.
		Assert.Null(new EnemyTechExtract(empty, terms).Stats);
		// Stats is indexed by level, then by modifier: level 0 stays as an empty entry, so the one
		// modifier of value 2 sits at [1][0].
		Assert.Equal(2, new EnemyTechExtract(used, terms).Stats[1][0].Value);
	}
}
