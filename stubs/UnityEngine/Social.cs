// Stand-in for Unity's Social (the achievements and leaderboard service): what is reported is
// kept in memory and logged, and every report is answered true.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Social
	{
		// the stand-in's own: the last progress reported for each achievement, and the last score for each board
		public static readonly Dictionary<string, double> reported = new Dictionary<string, double>();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Report(achievementID, progress, callback);

		public static void ReportScore(long score, string board, Action<bool> callback) => Report(board, score, callback);

		static void Report(string id, double value, Action<bool> callback)
		{
			reported[id] = value;
			Debug.Log("Reported " + id + " " + value);
			callback?.Invoke(true);
		}
	}
}
