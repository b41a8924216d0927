// Stand-in for the Unity engine's small types: Debug (prints to the console), Application, SendMessageOptions, Ray, RaycastHit.
namespace UnityEngine {
	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine(message);
		}

		public static void LogWarning (object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class Application {
		/// <summary>
		/// Settable here, unlike Unity, where it is read-only.
		/// </summary>
		public static string persistentDataPath;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public struct Ray {
	}

	public struct RaycastHit {
		public Transform transform;
	}
}
