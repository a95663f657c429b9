// Stand-in for the Umeng analytics SDK: each report is appended as a line to umeng.log in the working
// folder, the service's record, and printed as well once SetLogEnabled(true) was called.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Umeng
{
    /// <summary>
    /// Reports only reach a local file and, optionally, the console, whereas the real SDK uploads
    /// them to Umeng's servers; GA level timings go to the same log.
    /// </summary>
    public static class Analytics
    {
        static bool logEnabled;
        static float sessionStart;

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            sessionStart = Time.unscaledTime;
            Report("session start: key " + appKey + ", channel " + channelId);
        }

        public static void SetLogEnabled(bool value) => logEnabled = value;

        public static void onPause() => Report($"pause: session {Time.unscaledTime - sessionStart:0.0} s");

        public static void onResume() => Report("resume");

        public static void onKillProcess() => Report("kill");

        internal static void Report(string line)
        {
            File.AppendAllText("umeng.log", line + Environment.NewLine);
            if (logEnabled)
                Console.WriteLine("umeng: " + line);
        }
    }

    public static class GA
    {
        static Dictionary<string, float> levelStarts = new Dictionary<string, float>();

        public static void StartLevel(string level)
        {
            levelStarts[level] = Time.unscaledTime;
            Analytics.Report("level start: " + level);
        }

        public static void FinishLevel(string level)
        {
            levelStarts.TryGetValue(level, out float start);
            Analytics.Report($"level finish: {level}, {Time.unscaledTime - start:0.0} s");
        }
    }
}
