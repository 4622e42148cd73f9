/*
 * Matches level numbers to badge icons and falls back to MoreComingSoon when a level has no badge.
 * Start builds the lookup once from the AllBadges lists. Awake stores this object in the static
 * Instance, so other code can call GetBadgeAtLevel through it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

	public class MissionBadges : MonoBehaviour
	{
        [Serializable]
		public class Badge
        {
            public int [] LevelsShownAt;
            public GameObject BadgeIcon;
        }


		private static MissionBadges _Instance;
		public GameObject MoreComingSoon;

		public Badge[] AllBadges;
		private Dictionary<int, GameObject> BadgeToLevel;
		

		public static MissionBadges Instance
		{
			get
			{
				return _Instance;
			}
		}

		#region MonoBehaviour Functions
		private void Awake()
		{
			_Instance = this;
		}

		private void Start()
		{
            BadgeToLevel = new Dictionary<int, GameObject>();
            for (int i = 0; i < AllBadges.Length; i++)
            {
                for (int j = 0; j < AllBadges[i].LevelsShownAt.Length; j++)
                {
                    // Dictionary.Add throws if one level appears twice, whether within one badge
                    // or across two badges.
                    BadgeToLevel.Add(AllBadges[i].LevelsShownAt[j], AllBadges[i].BadgeIcon);
                }
            }
        }
		#endregion

	    /////////////////////////
		// Get Badge at Level //
		/////////////////////////
		public GameObject GetBadgeAtLevel(int level)
        {
            // Before Start runs, BadgeToLevel is still null, so every level returns
            // MoreComingSoon.
            if (BadgeToLevel != null && BadgeToLevel.ContainsKey(level))
            {
                return BadgeToLevel[level];
            }

            return MoreComingSoon;
		}
	}
