// Stand-in for the level manager asset: one group of levels that the start fills.
using System.Collections.Generic;
using UnityEngine;

namespace MadLevelManager {
	public static class MadLevel {
		public enum Type { Level }
		public static List<(string name, string scene, string arguments)> levels;
		public static string currentLevelName, arguments;
		public static bool hasExtension;
		public static bool CanContinue () => false;
		public static void Continue () { }
		static int next => levels.FindIndex (l => l.name == currentLevelName) + 1;
		public static bool HasNextInGroup (Type type) => next < levels.Count;
		public static void LoadNextInGroup (Type type) => LoadLevelByName (levels [next].name);

		public static void LoadLevelByName (string name) {
			var level = levels.Find (l => l.name == name);
			(currentLevelName, arguments) = (name, level.arguments);
			Application.LoadLevel (level.scene);
		}
	}

	public static class MadLevelProfile {
		public static void SetCompleted (string level, bool completed) => PlayerPrefs.SetInt (level + " completed", completed ? 1 : 0);
	}
}
