/*
 * Reaches the game's live objects through its Zenject project container. Nothing is cached: each
 * call asks the container again, so an instance bound late is found on a later call.
 */
using Il2CppZenject;

namespace SwarmKit.Services;

/// <summary>The running game's services.</summary>
public static class Game
{
	/// <summary>The live instance of <typeparamref name="T"/> bound in the game's project container; null when
	/// the container isn't up yet or nothing is bound for that type.</summary>
	public static T? Resolve<T>() where T : class =>
		ProjectContext.HasInstance ? ProjectContext.Instance.Container.TryResolve<T>() : null;
}
