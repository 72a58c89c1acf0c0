// Stand-in for Google Play Games services (Prime31's PlayGameServices): no sign-in service. The
// local player is signed in at once, and what the service would show is printed.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Prime31
{
    public enum GPGSnapshotConflictPolicy
    {
        MOST_RECENTLY_MODIFIED
    }

    public static class GPGManager
    {
        public static Action<string> authenticationSucceededEvent;
        public static Action<string> authenticationFailedEvent;
    }

    public static class PlayGameServices
    {
        public static bool signedIn;
        static readonly List<string> achievements = new List<string>();
        static readonly Dictionary<string, (byte[] data, string description)> snapshots = new Dictionary<string, (byte[], string)>();

        public static void authenticate()
        {
            signedIn = true;
            Debug.Log("signed in to Play Games");
            GPGManager.authenticationSucceededEvent?.Invoke("local player");
        }

        public static bool isSignedIn()
        {
            return signedIn;
        }

        public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
        {
            achievements.Add(achievementId);
            Debug.Log("achievement unlocked: " + achievementId);
        }

        public static void showAchievements()
        {
            Debug.Log("achievements: " + string.Join(", ", achievements));
        }

        public static void showLeaderboard(string leaderboardId)
        {
            Debug.Log("leaderboard: " + leaderboardId);
        }

        public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete)
        {
            Debug.Log(title + " " + string.Join(", ", snapshots.Keys));
        }

        /// <summary>
        /// Snapshots live only in this static dictionary for the process, and createIfMissing and
        /// the conflict policy are ignored, so a save always overwrites; the real service stores
        /// them with Google.
        /// </summary>
        public static void saveSnapshot(string snapshotName, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy conflictPolicy)
        {
            snapshots[snapshotName] = (data, description);
            Debug.Log("saved game " + snapshotName + ": " + Encoding.UTF8.GetString(data) + " (" + description + ")");
        }

        public static void loadSnapshot(string snapshotName)
        {
            if (snapshots.TryGetValue(snapshotName, out var snapshot))
            {
                Debug.Log("loaded game " + snapshotName + ": " + Encoding.UTF8.GetString(snapshot.data) + " (" + snapshot.description + ")");
            }
            else
            {
                Debug.Log("no saved game " + snapshotName);
            }
        }
    }
}
