/*
 * Stand-in for the parts of UnityEngine that the library touches. Every Object created counts as
 * loaded until DestroyImmediate, and Resources.FindObjectsOfTypeAll returns the loaded objects of a
 * type. Application.version is set by whoever plays the game's part.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace UnityEngine
{
    /// <summary>Base of every engine object; registers itself as loaded when created.</summary>
    public class Object : Il2CppObjectBase
    {
        private static readonly List<Object> Loaded = new();

        public Object() => Loaded.Add(this);

        public string name { get; set; }

        /// <summary>Unloads the object: later scans no longer find it.</summary>
        public static void DestroyImmediate(Object obj) => Loaded.Remove(obj);

        internal static IEnumerable<Object> LoadedObjects => Loaded.ToList();
    }

    public class ScriptableObject : Object
    {
    }

    public class Sprite : Object
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class ColorUtility
    {
        /// <summary>The colour as RRGGBBAA hex digits, each channel clamped to 0..1 and scaled to 0..255.</summary>
        public static string ToHtmlStringRGBA(Color color) =>
            string.Concat(new[] { color.r, color.g, color.b, color.a }
                .Select(c => ((int)Math.Round(Math.Clamp(c, 0f, 1f) * 255f)).ToString("X2", CultureInfo.InvariantCulture)));
    }

    public static class Application
    {
        /// <summary>The running game's version.</summary>
        public static string version { get; set; } = "";
    }

    public static class Resources
    {
        /// <summary>Every loaded object of the given type, subclasses included.</summary>
        public static Il2CppArrayBase<Object> FindObjectsOfTypeAll(Il2CppSystem.Type type) =>
            new(Object.LoadedObjects.Where(type.ManagedType.IsInstanceOfType));

        public static Il2CppArrayBase<T> FindObjectsOfTypeAll<T>() where T : Object =>
            new(Object.LoadedObjects.OfType<T>());
    }
}
