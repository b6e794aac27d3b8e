/*
 * The library's logger: every line goes through MelonLoader's logger, so it lands in the mod
 * loader's console and log file. Debug lines show only when MelonLoader runs in debug mode.
 */
using MelonLoader;

namespace SwarmKit.Services;

/// <summary>Log lines of the library, written through MelonLoader.</summary>
public static class SwarmKitLog
{
	public static void Debug(string message) => MelonDebug.Msg(message);

	public static void Info(string message) => MelonLogger.Msg(message);

	public static void Warn(string message) => MelonLogger.Warning(message);

	public static void Error(string message, Exception exception) => MelonLogger.Error(message, exception);
}
