/*
 * Shows a popup that counts seconds while a match search runs. It sends one web-server request
 * after the first second and hides itself once the success callback clears the searching flag.
 */
using UnityEngine;
using System.Collections;

public class ILSPopupFindOpponent : ILSCtrl {

	public UILabel m_lblFindCount;

	private eILSMatchType m_eType = eILSMatchType.WorldRanking;
	private int m_iParam;
	private bool m_bFinding = true;

	public void StartFindGame(eILSMatchType eType, int iJoinArea)
	{
		gameObject.SetActive (true);

		m_eType = eType;
		m_iParam = iJoinArea;

		// The flag is reset before the coroutine starts, so a success call that arrived earlier is
		// discarded.
		m_bFinding = true;
		StartCoroutine ("StartGame");
	}

	public void OnSuccessFindOpponent(int iResult)
	{
		m_bFinding = false;
	}

	public IEnumerator StartGame()
	{
		int count = 0;
		float fTime = 0;
		m_lblFindCount.text = string.Format ("{0}", count);

		var bSendMessage = false;

		while(m_bFinding)
		{
			fTime += Time.deltaTime;

			// fTime goes back to zero instead of subtracting one second, so the surplus is
			// dropped; for example 0.98 + 0.05 = 1.03 counts one second and restarts from 0.
			if (fTime >= 1f) {
				fTime = 0;
				count = count + 1;
				m_lblFindCount.text = string.Format ("{0}", count);

				// Only one request goes out per search, one second in; other match types send
				// nothing, but the counter still runs.
				if (!bSendMessage) {
					if (m_eType == eILSMatchType.WorldRanking) {
						ILSSingleton<ILSWebServer>.inst.RequestWebServerWorldRankingMatchTeamSearch ();
					} else if (m_eType == eILSMatchType.Challenge) {
						ILSSingleton<ILSWebServer>.inst.RequestWebServerChallengeMatchTeamInfo (m_iParam);
					}

					bSendMessage = true;
				}
			}
			yield return null;
		}

		gameObject.SetActive (false);
	}
}
