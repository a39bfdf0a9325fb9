// Stands in for UnityEngine.Time: simulated from the frames Host steps, so runs repeat exactly.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance(float frame)
		{
			frameCount++;
			unscaledDeltaTime = frame;
			deltaTime = frame * timeScale;
			time += deltaTime;

			// Counts only stepped frames, not wall-clock time as in Unity.
			realtimeSinceStartup += frame;
		}
		internal static void Reset()
		{
			timeScale = 1f; deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f; frameCount = 0;
		}
	}
}
