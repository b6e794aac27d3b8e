/*
 * Exporter's files on the stand-in game: the content catalogs, the translation table, enums and
 * the output folder.
 */
using System.Text.Json;
using Il2CppContent.Scripts.Data_Management.Kudos;
using Il2CppContent.Scripts.Data_Management.Perks.Gears;
using Il2CppContent.Scripts.Data_Management.Perks.Techniques;
using Il2CppContent.Scripts.Data_Management.Recipes;
using Il2CppContent.Scripts.Data_Management.Stages;
using Il2CppContent.Scripts.Data_Management.Tems;
using Il2CppContent.Scripts.Utils.TemEnumHandler;
using SwarmKit.Data.Services;
using Xunit;

namespace SwarmKit.Data.Tests;

public class ExporterTests : World
{
	/// <summary>
	/// Parses a whole written file and returns its root, so a test can index the exported array and
	/// read fields by name.
	/// </summary>
	private static JsonElement Read(string path) => JsonDocument.Parse(File.ReadAllText(path)).RootElement;

	private static void Catalogs(bool withKudos)
	{
		new EnemyTemDb { temList = L(new EnemyTemSo { temEnum = TemEnum.Tem001, category = EnemyTemSo.EnemyCategory.Boss }) };
		new PlayableTemDb { temList = L(new PlayableTemSo { temEnum = TemEnum.Tem002, evolutionLevel = 12 }) };
		var tech = new PlayerTechSo { ID = 1, perkName = "Spark", isActive = true };
		new TechDb { playerTechs = L(tech) };
		if (withKudos) new KudoDb { kudos = L(new KudoSo { id = 7, kudosGroup = KudoSo.KudosGroup.Combat }) };
		new RecipeDb { recipes = L(new RecipeSo { baseTech = tech, baseGear = new GearSo { perkName = "Lens" } }) };
		new StageDb { stages = L(new StageSo { stageName = StageSo.StageEnum.Stage02, coopScene = "Coop2" }) };
		// The texts passed to Term follow the order of the source's languages, so French is the
		// second text. Setting CurrentLanguage to French makes every localized field come out in
		// French.
		var source = Source("English", "French");
		Term(source, "PlayerTech/PTECH_001", "Spark", "Étincelle");
		Term(source, "Kudos/K_DESC_007", "Win once", "Gagner une fois");
		Il2CppI2.Loc.LocalizationManager.CurrentLanguage = "French";
	}

	[Fact]
	public void ExportContent_writes_each_catalog_in_the_current_language()
	{
		Catalogs(withKudos: true);
		var dir = TempDir();

		var written = Exporter.ExportContent(dir);

		// The check covers the order of the returned paths too: one Name.json per catalog in dir,
		// with enemies first and stages last.
		Assert.Equal(new[] { "Enemies", "Playables", "PlayerTechs", "Kudos", "Recipes", "Stages" }.Select(n => Path.Combine(dir, n + ".json")), written);
		var enemy = Read(written[0])[0];
		Assert.Equal("Tem001", enemy.GetProperty("Name").GetString());
		Assert.True(enemy.GetProperty("IsBoss").GetBoolean());
		Assert.Equal(12, Read(written[1])[0].GetProperty("evolutionLevel").GetInt32());
		// Étincelle is the French text of the only player-tech term set up, so the name is looked
		// up in the current language instead of being copied from perkName.
		Assert.Equal("Étincelle", Read(written[2])[0].GetProperty("LocalizedName").GetString());
		Assert.Equal("Gagner une fois", Read(written[3])[0].GetProperty("Description").GetString());
		Assert.Equal("Combat", Read(written[3])[0].GetProperty("Group").GetString());
		Assert.Equal("Lens", Read(written[4])[0].GetProperty("BaseGearName").GetString());
		Assert.Equal("Coop2", Read(written[5])[0].GetProperty("coopScene").GetString());
	}

	[Fact]
	public void An_empty_category_is_skipped_without_a_file()
	{
		Catalogs(withKudos: false);
		var dir = TempDir();

		var written = Exporter.ExportContent(dir);

		// Six catalogs minus Kudos gives 5 paths, because no KudoDb was created.
		Assert.Equal(5, written.Count);
		Assert.False(File.Exists(Path.Combine(dir, "Kudos.json")));
	}

	[Fact]
	public void Without_a_folder_the_export_goes_to_the_version_folder_then_to_a_timestamped_one()
	{
		Catalogs(withKudos: true);
		var home = TempDir();
		Directory.CreateDirectory(Path.Combine(home, "Documents"));
		// HOME decides where Documents is found, so the export lands inside the temp folder. The
		// old value goes back in finally, so the other tests keep their home.
		var oldHome = Environment.GetEnvironmentVariable("HOME");
		Environment.SetEnvironmentVariable("HOME", home);
		try
		{
			var root = Path.Combine(home, "Documents", "TemtemSwarm Modding", "test");
			Assert.Equal(root, Path.GetDirectoryName(Exporter.ExportContent()[0]));
			// A second export without a folder goes one level deeper, into a folder named by date
			// and time. That name uses dashes instead of colons, which the regex below checks.
			var second = Path.GetDirectoryName(Exporter.ExportContent()[0])!;
			Assert.Equal(root, Path.GetDirectoryName(second));
			Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d-\d\d-\d\d$", Path.GetFileName(second));
		}
		finally { Environment.SetEnvironmentVariable("HOME", oldHome); }
	}

	[Fact]
	public void ExportTranslations_writes_every_term_in_the_order_of_the_languages()
	{
		var source = Source("English", "French", "German");
		Term(source, "Menu/Play", "Play", "Jouer", "Spielen");
		Term(source, "Menu/Quit", "Quit", "Quitter");
		Il2CppI2.Loc.LocalizationManager.CurrentLanguage = "French";
		var dir = TempDir();

		var path = Exporter.ExportTranslations(dir);

		// Languages.txt holds one language per line, in source order, which is also the order of
		// each term's array.
		Assert.Equal(new[] { "English", "French", "German" }, File.ReadAllLines(Path.Combine(dir, "Languages.txt")));
		var table = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path))!;
		Assert.Equal(new[] { "Play", "Jouer", "Spielen" }, table["Menu/Play"]);
		// Quit has no German text, so its third entry falls back to the term key itself.
		Assert.Equal(new[] { "Quit", "Quitter", "Menu/Quit" }, table["Menu/Quit"]);
		// Exporting every language must still leave the current language at French afterwards.
		Assert.Equal("French", Localization.CurrentLanguage);
	}

	[Fact]
	public void ExportEnum_lists_the_values_and_Write_adds_json_only_when_missing()
	{
		var dir = TempDir();

		var path = Exporter.ExportEnum<StageSo.DifficultyMode>(dir);

		Assert.Equal(Path.Combine(dir, "DifficultyMode.json"), path);
		// Values come out in enum order, so index 1 is Hard, with underlying value 1.
		var hard = Read(path)[1];
		Assert.Equal(1, hard.GetProperty("Value").GetInt32());
		Assert.Equal("Hard", hard.GetProperty("Label").GetString());
		Assert.Equal("DifficultyMode", hard.GetProperty("EnumType").GetString());
		// A name that already ends in .JSON, in any letter case, gets no second extension, and the
		// full path comes back.
		Assert.Equal(Path.Combine(dir, "a.JSON"), Exporter.Write(dir, "a.JSON", 1));
		// Writing the same name a second time overwrites the file, so it then holds only the
		// serialized 2.
		Exporter.Write(dir, "a.JSON", 2);
		Assert.Equal("2", File.ReadAllText(Path.Combine(dir, "a.JSON")));
	}
}
