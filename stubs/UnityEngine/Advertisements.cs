/*
 * Stand-in for the ad service (not the service itself, which is not rebuilt), in the stand-in
 * for the Unity engine. Nothing is downloaded here, so only a test-mode ad is ever ready.
 */
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool testMode;

		public static bool isSupported => true;
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Advertisement.testMode = testMode;
		}

		public static bool IsReady() => isInitialized && testMode;

		public static void Show() => Console.WriteLine("ad");

		internal static void Reset() => isInitialized = testMode = false;
	}
}
