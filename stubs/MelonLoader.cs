/*
 * Stand-in for MelonLoader, the mod loader: its logger writes to the console, debug lines only
 * when the process runs with --melonloader.debug, and its preferences live in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelonLoader
{
    public static class MelonLogger
    {
        /// <summary>
        /// This stub only writes to the console; MelonLoader's logger also writes each line to its
        /// log file.
        /// </summary>
        public static void Msg(string message) => Console.WriteLine(message);

        public static void Warning(string message) => Console.WriteLine("[Warning] " + message);

        public static void Error(string message, Exception exception) => Console.Error.WriteLine("[Error] " + message + ": " + exception);
    }

    public static class MelonDebug
    {
        public static bool IsEnabled() => Environment.GetCommandLineArgs().Contains("--melonloader.debug");

        public static void Msg(string message)
        {
            if (IsEnabled()) Console.WriteLine("[Debug] " + message);
        }
    }

    public static class MelonPreferences
    {
        public static MelonPreferences_Category CreateCategory(string identifier, string display_name = null) =>
            new() { Identifier = identifier, DisplayName = display_name };
    }

    public class MelonPreferences_Category
    {
        public string Identifier { get; set; }

        public string DisplayName { get; set; }

        public List<MelonPreferences_Entry> Entries { get; } = new();

        /// <summary>
        /// Entries here live only in memory and are never saved to or loaded from a preferences
        /// file, unlike MelonLoader.
        /// </summary>
        public MelonPreferences_Entry<T> CreateEntry<T>(string identifier, T default_value, string display_name = null, string description = null)
        {
            var entry = new MelonPreferences_Entry<T> { Identifier = identifier, DisplayName = display_name, Description = description, Value = default_value };
            Entries.Add(entry);
            return entry;
        }
    }

    public abstract class MelonPreferences_Entry
    {
        public string Identifier { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }
    }

    public class MelonPreferences_Entry<T> : MelonPreferences_Entry
    {
        public T Value { get; set; }
    }
}
