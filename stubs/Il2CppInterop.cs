/*
 * Stand-in for Il2CppInterop, the runtime that wraps the game's IL2CPP objects for managed mods,
 * and for the Il2CppSystem types it generates. Wrapped objects answer TryCast with a real type
 * test; the Il2Cpp collections and arrays are plain in-memory collections.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Il2CppInterop.Runtime.InteropTypes
{
    /// <summary>Base of every wrapped IL2CPP object.</summary>
    public abstract class Il2CppObjectBase
    {
        /// <summary>This object as a <typeparamref name="T"/>, or null when it is not one.</summary>
        public T TryCast<T>() where T : Il2CppObjectBase => this as T;
    }
}

namespace Il2CppInterop.Runtime.InteropTypes.Arrays
{
    /// <summary>The array that Unity's calls hand to IL2CPP code.</summary>
    public class Il2CppArrayBase<T> : IEnumerable<T>
    {
        private readonly T[] _items;

        public Il2CppArrayBase(IEnumerable<T> items) => _items = items.ToArray();

        public int Length => _items.Length;

        public T this[int index] => _items[index];

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)_items).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Il2CppInterop.Runtime
{
    public static class Il2CppType
    {
        /// <summary>The IL2CPP type object of <typeparamref name="T"/>.</summary>
        public static Il2CppSystem.Type Of<T>() => new(typeof(T));
    }
}

namespace Il2CppSystem
{
    /// <summary>An IL2CPP type object; it knows the managed type it stands for.</summary>
    public sealed class Type
    {
        internal Type(System.Type managedType) => ManagedType = managedType;

        internal System.Type ManagedType { get; }
    }
}

namespace Il2CppSystem.Collections.Generic
{
    /// <summary>The game's list type, held in memory.</summary>
    public class List<T> : System.Collections.Generic.List<T>
    {
    }

    /// <summary>The game's dictionary type, held in memory.</summary>
    public class Dictionary<TKey, TValue> : System.Collections.Generic.Dictionary<TKey, TValue>
    {
    }
}
