/*
 * The library's example. First it plays the game's part on the stand-ins: the version, a small
 * world of data tables, an English and French I2 source and one provider in the container. Then it
 * calls the library as a mod would and prints what it wrote and read.
 */
using Il2Cpp;
using Il2CppContent.Scripts.Data_Management.Bosses;
using Il2CppContent.Scripts.Data_Management.Challenges;
using Il2CppContent.Scripts.Data_Management.Difficulty;
using Il2CppContent.Scripts.Data_Management.Elements;
using Il2CppContent.Scripts.Data_Management.Glossary;
using Il2CppContent.Scripts.Data_Management.Kudos;
using Il2CppContent.Scripts.Data_Management.Localization;
using Il2CppContent.Scripts.Data_Management.Modifiers;
using Il2CppContent.Scripts.Data_Management.Perks;
using Il2CppContent.Scripts.Data_Management.Perks.Gears;
using Il2CppContent.Scripts.Data_Management.Perks.Glitches;
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Data_Management.Pickups;
using Il2CppContent.Scripts.Data_Management.Recipes;
using Il2CppContent.Scripts.Data_Management.Spots;
using Il2CppContent.Scripts.Data_Management.Stages;
using Il2CppContent.Scripts.Data_Management.Stats;
using Il2CppContent.Scripts.Data_Management.StatusConditions;
using Il2CppContent.Scripts.Data_Management.Tems;
using Il2CppContent.Scripts.Data_Management.Traits;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using Il2CppContent.Scripts.Zenject.Services.CombatResolver;
using Il2CppContent.Scripts.Zenject.Systems.Traits.Providers;
using Il2CppI2.Loc;
using Il2CppZenject;
using MelonLoader;
using SwarmKit.Data.Services;
using UnityEngine;
using static Il2CppContent.Scripts.Data_Management.StatusConditions.StatusConditionSo;

// ---- The game's part ----
Application.version = "1.0.0";

// Builds a game-side list from the arguments in their given order. Every table below stores its
// rows in these lists rather than managed ones. With no arguments the list is empty, so Level()
// gives a level with no modifiers.
static Il2CppSystem.Collections.Generic.List<T> L<T>(params T[] items)
{
	var list = new Il2CppSystem.Collections.Generic.List<T>();
	list.AddRange(items);
	return list;
}
// Only the stat and value are set. modifierType keeps its first value, Stat, so StatName reads
// affectedStat. For example, Stat(Damage, 5) names "Damage".
static Modifier Stat(StatSo.StatType stat, float value) => new() { affectedStat = stat, modifierValue = value };
// Wraps the modifiers of one level. A list of these holds one entry per level, in order.
static ModifierList Level(params Modifier[] modifiers) => new() { modifierList = L(modifiers) };

// Spark has two levels: the first adds Damage 5 and the second Damage 8. It is also the base tech
// of Tem001 and of the first recipe.
var spark = new PlayerTechSo { ID = 1, perkName = "Spark", playerTechEnum = PlayerTechSo.PlayerTechEnum.Tech001, isActive = true, sprite = new Sprite { name = "spark" },
	globalStatsPerLevel = L(Level(Stat(StatSo.StatType.Damage, 5)), Level(Stat(StatSo.StatType.Damage, 8))) };
// Shield is the synergy result of the first recipe and the active tech of Tem002.
var shield = new PlayerTechSo { ID = 2, perkName = "Shield", playerTechEnum = PlayerTechSo.PlayerTechEnum.Tech002, isSynergy = true };
// The gear can reach level 4. Its affectedTechs holds spark, so it points at a tech that is also
// in TechDb.
var lens = new GearSo { ID = 3, perkName = "Lens", gearEnum = GearSo.GearEnum.Gear001, maxLevel = 4, affectedTechs = L<TechSo>(spark),
	globalStatsPerLevel = L(Level(Stat(StatSo.StatType.Speed, 1))) };
// The boss starts with enemy tech 1, which TechDb defines and which is named "Slam" below. It has
// one section with one sequence. That sequence's probability is 1, and it holds a single standing
// action.
var boss = new BossBehaviourSo { healthLoss = 0.25f, initialAction = new BossAction { enemyTech = EnemyTechSo.EnemyTechEnum.EnemyTech001, maxDuration = 2 },
	bossSections = L(new BossSection { maxSectionHealth = 1, sequences = L(new BossSequenceWithProbability { probability = 1, bossSequence = new BossSequence { bossActions = L(new BossAction { launchStanding = true }) } }) }) };
// Tem001 is a melee enemy with 100 health. Tem003 is a boss that uses the behaviour above, and
// kudo 1 targets it.
new EnemyTemDb { temList = L(
	new EnemyTemSo { temEnum = TemEnum.Tem001, roles = EnemyTemSo.EnemyRoles.Melee, startingStats = L(Stat(StatSo.StatType.Health, 100)) },
	new EnemyTemSo { temEnum = TemEnum.Tem003, category = EnemyTemSo.EnemyCategory.Boss, bossBehaviourSo = boss }) };
// Fire type, matching the only element in ElementDb and the defender in the Water-to-Fire
// relation.
var first = new PlayableTemSo { temEnum = TemEnum.Tem001, basePlayerTech = spark, type1 = ElementSo.ElementType.Fire };
// Tem002 evolves from the first playable at level 10.
new PlayableTemDb { temList = L(first, new PlayableTemSo { temEnum = TemEnum.Tem002, baseEvolution = first, evolutionLevel = 10, activePlayerTech = shield }) };
// The enemy tech has one level with an empty modifier list.
new TechDb { playerTechs = L(spark, shield), enemyTechs = L(new EnemyTechSo { ID = 1, enemyTechEnum = EnemyTechSo.EnemyTechEnum.EnemyTech001, globalStatsPerLevel = L(Level()) }) };
// Kudo 1 sets targetTem, so HasTargetTem is true. Kudo 2 rewards the lens gear and 50 coins.
new KudoDb { kudos = L(new KudoSo { id = 1, targetTem = TemEnum.Tem003 }, new KudoSo { id = 2, rewardSo = lens, pansunReward = new PickupReward { amount = 50, ItemType = PickupType.Coin } }) };
// The second recipe sets no synergy tech, so its SynergyName and SynergyTexture are null.
new RecipeDb { recipes = L(new RecipeSo { baseTech = spark, baseGear = lens, synergyTech = shield }, new RecipeSo { baseTech = shield, baseGear = lens }) };
// The two waves are listed with start times 60 and then 0, not in start order. The second wave has
// no round elements. From minute 1, the spot bundle spawns three Tem002.
var stage1 = new StageSo { stageName = StageSo.StageEnum.Stage01, released = true, singlePlayerScene = "Stage01", coopScene = "Stage01Coop",
	swarmWaves = L(new WaveSo { startTime = 60, RoundElements = L(new RoundElementData { temEnum = TemEnum.Tem001, units = 5 }) }, new WaveSo { startTime = 0 }),
	SwarmSpotBundle = new SpotBundleSo { timedConfigurations = L(new SpotTimedConfigurations { initialMinute = 1, spotConfigurations = L(new SpotSo { spawnedTem = TemEnum.Tem002, temAmount = 3 }) }) } };
// Stage02 has orderPosition 1 and stage1 keeps 0. Stage02 is not released and has no waves or
// bundles.
new StageDb { stages = L(stage1, new StageSo { stageName = StageSo.StageEnum.Stage02, orderPosition = 1 }) };
new GearDb { gears = L(lens) };
// Glitch 4 buffs spark and debuffs lens. Only its Buff description gets a term below.
new GlitchDb { glitches = L(new GlitchSo { ID = 4, perkName = "Static", buffedPerks = L<PerkSo>(spark), debuffedPerks = L<PerkSo>(lens) }) };
// Only Water attacking Fire is listed. GetDamageMultiplierForElements gives Normal for every other
// pair, for example Fire attacking Water.
var table = new ElementTableSo { relations = L(new ElementTableSo.ElementRelation { attacker = ElementSo.ElementType.Water, defender = ElementSo.ElementType.Fire, result = CombatResolverService.CombatTextType.Effective }) };
// Resisted gets no multiplier, so GetDamageMultiplier has no value to return for it.
table.damageMultipliers[CombatResolverService.CombatTextType.Normal] = 1f;
table.damageMultipliers[CombatResolverService.CombatTextType.Effective] = 1.5f;
new ElementDb { elements = L(new ElementSo { elementType = ElementSo.ElementType.Fire, ID = 1, colorType = new Color(1, 0.5f, 0, 1) }), elementTable = table };
new StatDb();
new PickupDb();
// Burnt lasts 3 for players and 5 for enemies. Only Burnt arriving on Frozen is listed, and it
// cancels; GetResolution gives Keep for any other pair. The extractor's StatusResolutions section
// walks all 7 × 7 = 49 pairs and so writes 49 rows, one of them Cancel.
new StatusConditionDb { statusConditions = L(new StatusConditionSo { statusConditionType = StatusConditionType.Burnt, playerDuration = 3, enemyDuration = 5 }),
	statusConditionTable = new StatusConditionTableSo { combinations = L(new StatusConditionTableSo.StatusConditionCombination { current = StatusConditionType.Frozen, incoming = StatusConditionType.Burnt, resolution = StatusConditionTableSo.StatusConditionResolution.Cancel }) } };
// Glossary term 24 is given the name "Burnt" below.
new LocalizationTermDb { glossaryTermDb = new GlossaryTermDb { glossaryTerms = L(new GlossaryTermSo { termID = 24 }) } };
// The first entry of enemyStatsPerPlayer is empty and the second adds Health 1.5. The three-player
// spot multiplier is left at 0.
new DifficultyDataSo { enemyStatsPerPlayer = L(Level(), Level(Stat(StatSo.StatType.Health, 1.5f))), spotsDifficultyMultiplier = new DifficultyMultiplier { onePlayerMultiplier = 1, twoPlayerMultiplier = 1.4f } };
// The collection initializers fill the dictionary that cycleModifiers already holds: cycle 1 gets
// one Armor +2 modifier.
new ChallengeDb { maxCorruption = 20, challenges = L<ChallengeSo>(
	new ChallengeSo { id = 1, challengeType = ChallengeSo.ChallengeType.Boss, maxLevel = 3 },
	new EndlessChallengeSo { id = 2, challengeType = ChallengeSo.ChallengeType.Endless, cycleModifiers = { [1] = L(new EndlessChallengeSo.EndlessModifierData { modifier = Stat(StatSo.StatType.Armor, 2) }) } }) };
var traits = new TraitDb();
// Only the PrestigePersonal key of traitList is filled. The trait's term below is keyed by that
// type name and TemID 1.
traits.traitList[TraitSo.TraitType.PrestigePersonal] = L(new TraitSo { traitTem = TemEnum.Tem001, TemID = 1, traitType = TraitSo.TraitType.PrestigePersonal, modifiers = { [TraitSo.TraitModifierMode.Base] = Stat(StatSo.StatType.Speed, 3) } });
// Binding the provider into the project container lets Game.Resolve<TraitProvider>() return it on
// any later call.
ProjectContext.Instance.Container.BindInstance(new TraitProvider { traitDb = traits });

var source = new LanguageSourceData();
// The languages keep this order, so index 0 is English and index 1 is French.
source.mLanguages.AddRange(new[] { new LanguageData { Name = "English" }, new LanguageData { Name = "French" } });
LocalizationManager.Sources.Add(source);
LocalizationManager.CurrentLanguage = "English";
// The indices passed to SetTranslation rely on the language order set above.
void Term(string term, string english, string french)
{
	var data = source.AddTerm(term, eTermType.Text);
	data.SetTranslation(0, english);
	data.SetTranslation(1, french);
}
// The IDs used in these keys are the same as the ones in the tables above: tems 1 to 3, player
// techs 1 and 2, enemy tech 1, kudos 1 and 2, gear 3, glitch 4, element 1, challenge 1 and
// glossary term 24.
Term(GameTerms.TemName(1), "Emberling", "Braisillon");
Term(GameTerms.TemName(2), "Flarewing", "Ailflamme");
Term(GameTerms.TemName(3), "Ashgiant", "Géant de cendre");
Term(GameTerms.PlayerTechName(1), "Spark", "Étincelle");
Term(GameTerms.PlayerTechName(2), "Shield", "Bouclier");
Term(GameTerms.EnemyTechName(1), "Slam", "Écrasement");
Term(GameTerms.KudoDescription(1), "Defeat the giant", "Vaincre le géant");
Term(GameTerms.KudoDescription(2), "Collect 50 coins", "Ramasser 50 pièces");
Term(GameTerms.GearName(3), "Lens", "Lentille");
Term(GameTerms.GlitchDescription(4, GlitchSo.GlitchMode.Buff), "Boosts techs", "Renforce les techniques");
Term(GameTerms.ElementName(1), "Fire", "Feu");
Term(GameTerms.TraitDescription("PrestigePersonal", 1), "Faster after each kill", "Plus rapide après chaque élimination");
Term(GameTerms.ChallengeName(1), "Giant's rage", "Rage du géant");
Term(GameTerms.GlossaryName(24), "Burnt", "Brûlé");

// ---- The mod's part ----
foreach (var path in Exporter.ExportContent()) Console.WriteLine("exported: " + path);
Console.WriteLine("translations: " + Exporter.ExportTranslations());
// With no folder given, ExtractAll writes into an Extract folder from
// Exporter.CreateOutputDirectory. Each section that has rows gives one JSON path, in section
// order. A section with no data logs a warning and writes no file.
foreach (var path in Extractor.ExtractAll()) Console.WriteLine("extracted: " + path);

// The pair holds the English text first and then the French text, for the key
// "Mods/Example/Hello".
LocalizedTexts.Register(new Dictionary<string, (string English, string? French)> { ["Mods/Example/Hello"] = ("Hello, swarm!", "Bonjour, l'essaim !") });
var category = MelonPreferences.CreateCategory("Example", "Example mod");
category.CreateEntry("Volume", 0.5f, "Volume", "Sound volume");
// Besides the category's French name, each entry key gets a French name and description.
LocalizedTexts.RegisterPreferences(category, "Mod d'exemple", new Dictionary<string, (string Name, string Description)> { ["Volume"] = ("Volume", "Volume sonore") });
// Prints one line per language. LocalizedTexts.Get is given the English text as its second
// argument.
Localization.ForEachLanguage(language => Console.WriteLine(
	$"{language}: {LocalizedTexts.Get("Mods/Example/Hello", "Hello, swarm!")} | {Localization.Get("Mods/Example/Name")} | {Localization.Get("Mods/Example/Volume/Description")}"));
