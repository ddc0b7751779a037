/*
 * Forwards analytics events, timings and screen views to the GoogleAnalytics object held by the
 * GameController singleton. Every method applies the same gate first: nothing is sent while
 * running in the Unity editor, or when the major version number is zero. The overloads differ in
 * how they pass data on. Some hand raw arguments straight through, and others build an
 * EventHitBuilder or TimingHitBuilder that sets only the fields given.
 */
using UnityEngine;
using Lornevel;

public static class GoogleAnalyticsHelper {
	public static void LogEvent (string category, string action, string label, int value){
		if (!Application.isEditor && VersionInfo.Version.Major > 0) {
			MonoSingleton<GameController>.Instance.GoogleAnalytics.LogEvent (category, action,label,value);
		}
	}

	public static void LogEvent (string category, string action, string label){
		if (!Application.isEditor && VersionInfo.Version.Major > 0) {
			MonoSingleton<GameController>.Instance.GoogleAnalytics.LogEvent (
				new EventHitBuilder ()
				.SetEventCategory (category)
				.SetEventAction (action)
				.SetEventLabel (label)
			);
		}
	}

	public static void LogEvent (string category, string action){
		if (!Application.isEditor && VersionInfo.Version.Major > 0) {
			MonoSingleton<GameController>.Instance.GoogleAnalytics.LogEvent (
				new EventHitBuilder ()
				.SetEventCategory (category)
				.SetEventAction (action)
			);
		}
	}

	/// <summary>
	/// The tracker's raw overload takes the interval before the variable name, so its argument
	/// order differs from this method's own parameter order.
	/// </summary>
	public static void LogTiming (string category, string variable,int miliseconds, string label) {
		if (!Application.isEditor && VersionInfo.Version.Major > 0) {
			MonoSingleton<GameController>.Instance.GoogleAnalytics.LogTiming (
				category,
				miliseconds,
				variable,
				label
			);
		}
	}

	public static void LogTiming (string category, string variable,int miliseconds) {
		if (!Application.isEditor && VersionInfo.Version.Major > 0) {
			MonoSingleton<GameController>.Instance.GoogleAnalytics.LogTiming (
				new TimingHitBuilder ()
				.SetTimingCategory (category)
				.SetTimingInterval (miliseconds)
				.SetTimingName (variable)
			);
		}
	}

	public static void LogScreen (string screen) {
		if (!Application.isEditor && VersionInfo.Version.Major > 0) {
			MonoSingleton<GameController>.Instance.GoogleAnalytics.LogScreen (
				screen
			);
		}
	}
}
