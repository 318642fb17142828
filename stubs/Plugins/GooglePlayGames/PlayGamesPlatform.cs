// Stand-in for Google Play Games' PlayGamesPlatform: signs in the user named by the setting
// ILS_SIGNIN_USER (the user id is that name) and refuses when it is not set; keeps the
// achievements' progress of the session.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static PlayGamesPlatform s_inst = new PlayGamesPlatform();

		string m_szUserId = string.Empty;
		Dictionary<string, double> m_dicAchievement = new Dictionary<string, double>();

		public static PlayGamesPlatform Instance { get { return s_inst; } }

		public void Authenticate(Action<bool> callback)
		{
			string szUser = Environment.GetEnvironmentVariable("ILS_SIGNIN_USER");
			m_szUserId = string.IsNullOrEmpty(szUser) ? string.Empty : szUser;
			Debug.Log(string.Format("PlayGames Authenticate: {0}", IsAuthenticated() ? m_szUserId : "refused"));
			callback(IsAuthenticated());
		}

		public bool IsAuthenticated()
		{
			return m_szUserId.Length > 0;
		}

		public string GetUserId()
		{
			return m_szUserId;
		}

		public void SignOut()
		{
			m_szUserId = string.Empty;
			m_dicAchievement.Clear();
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool bResult = IsAuthenticated();
			if (bResult)
			{
				double dOld;
				if (!m_dicAchievement.TryGetValue(achievementID, out dOld) || dOld < progress)
					m_dicAchievement[achievementID] = progress;
				Debug.Log(string.Format("PlayGames achievement {0}: {1}%", achievementID, m_dicAchievement[achievementID]));
			}
			callback(bResult);
		}
	}
}
