// Stands in for UnityEngine.Debug: messages go to standard output.
namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild;                     // a release player: false (the host may set it)
		public static void Log(object message) { System.Console.WriteLine(message); }
		public static void LogWarning(object message) { System.Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { System.Console.WriteLine("Error: " + message); }
	}
}
