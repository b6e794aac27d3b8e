/*
 * The stand-in game's state for a test: Reset unloads every object, drops the I2 sources, unbinds
 * the container and clears GameDb's cache; Source and Term fill an I2 table.
 */
using Il2CppI2.Loc;
using Il2CppZenject;
using SwarmKit.Data.Services;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SwarmKit.Data.Tests;

public abstract class World
{
	protected World()
	{
		foreach (var loaded in UnityEngine.Resources.FindObjectsOfTypeAll<UnityEngine.Object>()) UnityEngine.Object.DestroyImmediate(loaded);
		LocalizationManager.Sources = new();
		LocalizationManager.CurrentLanguage = null;
		ProjectContext.Instance.Container.UnbindAll();
		GameDb.InvalidateCache();
		UnityEngine.Application.version = "test";
	}

	protected static Il2CppSystem.Collections.Generic.List<T> L<T>(params T[] items)
	{
		var list = new Il2CppSystem.Collections.Generic.List<T>();
		list.AddRange(items);
		return list;
	}

	/// <summary>A new I2 source with these languages, the current one being the first.</summary>
	protected static LanguageSourceData Source(params string[] languages)
	{
		var source = new LanguageSourceData();
		foreach (var language in languages) source.mLanguages.Add(new LanguageData { Name = language });
		LocalizationManager.Sources.Add(source);
		LocalizationManager.CurrentLanguage = languages[0];
		return source;
	}

	/// <summary>Adds a term with one text per language of the source, in column order.</summary>
	protected static void Term(LanguageSourceData source, string term, params string?[] texts)
	{
		var data = source.AddTerm(term, eTermType.Text);
		for (var i = 0; i < texts.Length; i++) data.SetTranslation(i, texts[i]);
	}

	protected static string TempDir() => Directory.CreateTempSubdirectory("swarmkit-").FullName;
}
