/*
 * Stand-in for Zenject, the game's dependency container: the project context comes up on first use
 * of Instance, and its container hands back the instance bound for a type.
 */
using System;
using System.Collections.Generic;

namespace Il2CppZenject
{
    public class ProjectContext
    {
        private static ProjectContext _instance;

        public static bool HasInstance => _instance != null;

        public static ProjectContext Instance => _instance ??= new ProjectContext();

        public DiContainer Container { get; } = new();
    }

    public class DiContainer
    {
        private readonly Dictionary<Type, object> _instances = new();

        public void BindInstance<T>(T instance) => _instances[typeof(T)] = instance;

        /// <summary>The instance bound for <typeparamref name="T"/>, or null.</summary>
        public T TryResolve<T>() where T : class => _instances.TryGetValue(typeof(T), out var found) ? (T)found : null;

        public void UnbindAll() => _instances.Clear();
    }
}
