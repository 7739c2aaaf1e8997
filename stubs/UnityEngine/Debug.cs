// Stand-in for Unity's Debug (not the real Unity engine). Log goes to stderr unless
// Engine.quietLog (default true); warnings and errors always go to stderr.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			if (!Engine.quietLog)
			{
				Console.Error.WriteLine(message);
			}
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}
}
