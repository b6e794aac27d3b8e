/*
 * Managed copies of the game's Il2Cpp lists, dictionaries and arrays. Each call builds a new
 * collection, so the copy never changes with the game's, and a null source gives null.
 */
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace SwarmKit.Services;

/// <summary>Turns Il2Cpp collections into managed ones.</summary>
public static class Il2CppCollections
{
	/// <summary>Each element of <paramref name="source"/> through <paramref name="selector"/>, in order.</summary>
	public static List<TResult>? Map<T, TResult>(this Il2CppSystem.Collections.Generic.List<T>? source, Func<T, TResult> selector)
	{
		if (source is null) return null;
		var result = new List<TResult>(source.Count);
		for (var i = 0; i < source.Count; i++) result.Add(selector(source[i]));
		return result;
	}

	public static List<T>? ToManaged<T>(this Il2CppSystem.Collections.Generic.List<T>? source) => source.Map(item => item);

	public static Dictionary<TKey, TValue>? ToManaged<TKey, TValue>(this Il2CppSystem.Collections.Generic.Dictionary<TKey, TValue>? source)
		where TKey : notnull
	{
		if (source is null) return null;
		var result = new Dictionary<TKey, TValue>(source.Count);
		foreach (var pair in source) result[pair.Key] = pair.Value;
		return result;
	}

	public static List<T>? ToManaged<T>(this Il2CppArrayBase<T>? source)
	{
		if (source is null) return null;
		var result = new List<T>(source.Length);
		for (var i = 0; i < source.Length; i++) result.Add(source[i]);
		return result;
	}
}
