using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// the player collection: for each player (license base id) and each of his 5 card grades,
// whether that card is still to be registered and which own card could be registered
public class ILSIllustratedManager : ILSSingleton<ILSIllustratedManager>
{
	const int GRADE_COUNT = 5;

	public bool m_bEnable = false;														// an own card can be registered
	public Dictionary<int, bool[]> m_mapRegisterProgress = new Dictionary<int, bool[]>();	// true: not registered yet
	public Dictionary<int, int[]> m_mapHasPlayers = new Dictionary<int, int[]>();			// own card id per grade, 0: none

	// every collectible player (the normal players of the table), all open at first
	void InitProgress()
	{
		if (m_mapRegisterProgress.Count > 0)
		{
			return;
		}

		Dictionary<int, sDataPlayer> mapPlayer = ILSSingleton<ILSDataManager>.inst.m_mapNoramlPlayer;
		if (mapPlayer == null)
		{
			return;
		}

		foreach (int iID in mapPlayer.Keys)
		{
			int iBaseID = iID % 10000;
			if (!m_mapRegisterProgress.ContainsKey(iBaseID))
			{
				bool[] arrProgress = new bool[GRADE_COUNT];
				for (int i = 0; i < GRADE_COUNT; i++)
				{
					arrProgress[i] = true;
				}
				m_mapRegisterProgress.Add(iBaseID, arrProgress);
			}
		}
	}

	// the server's collection: per player, bit i of the progress set = grade i+1 registered
	public void OnSetCollectionInfo(CCollectionList cList)
	{
		InitProgress();
		for (int n = 0; n < cList.nCount; n++)
		{
			CCollection cCollection = cList.cCollection[n];
			int iBaseID = ILSGlobal.ParseInt(cCollection.param[(int)eILSMSGCollection.PlayerLicenseBaseID]);
			int iProgress = ILSGlobal.ParseInt(cCollection.param[(int)eILSMSGCollection.PlayerRegisterProgress]);

			bool[] arrProgress;
			if (!m_mapRegisterProgress.TryGetValue(iBaseID, out arrProgress))
			{
				arrProgress = new bool[GRADE_COUNT];
				m_mapRegisterProgress.Add(iBaseID, arrProgress);
			}
			for (int i = 0; i < GRADE_COUNT; i++)
			{
				arrProgress[i] = (iProgress & (1 << i)) == 0;
			}
		}
	}

	// the own cards (license = base id + grade * 10000) that could go into the collection; locked ones stay out
	public void OnSetList()
	{
		InitProgress();
		m_mapHasPlayers.Clear();

		CPlayerList cPlayerList = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList;
		for (int n = 0; n < cPlayerList.nCount; n++)
		{
			CPlayer cPlayer = cPlayerList.cPlayer[n];
			int iLicense = ILSGlobal.ParseInt(cPlayer.param[3]);
			int iBaseID = iLicense % 10000;
			int iGrade = iLicense / 10000;
			if (iGrade < 1 || iGrade > GRADE_COUNT || !m_mapRegisterProgress.ContainsKey(iBaseID) || ILSGlobal.ParseInt(cPlayer.param[82]) != 0)
			{
				continue;
			}

			int[] arrPlayerID;
			if (!m_mapHasPlayers.TryGetValue(iBaseID, out arrPlayerID))
			{
				arrPlayerID = new int[GRADE_COUNT];
				m_mapHasPlayers.Add(iBaseID, arrPlayerID);
			}
			if (arrPlayerID[iGrade - 1] == 0)
			{
				arrPlayerID[iGrade - 1] = ILSGlobal.ParseInt(cPlayer.param[0]);
			}
		}
	}

	// a card was registered: its grade is done and the card is used up
	public void ChangeProgress(int iLicenseBaseID, int iGrade)
	{
		if (iGrade < 0 || iGrade >= GRADE_COUNT)
		{
			return;
		}

		bool[] arrProgress;
		if (m_mapRegisterProgress.TryGetValue(iLicenseBaseID, out arrProgress))
		{
			arrProgress[iGrade] = false;
		}
		int[] arrPlayerID;
		if (m_mapHasPlayers.TryGetValue(iLicenseBaseID, out arrPlayerID))
		{
			arrPlayerID[iGrade] = 0;
		}
	}

	// m_bEnable: any own card fits an open place of the collection
	public IEnumerator CheckCurrentEnable()
	{
		m_bEnable = false;
		foreach (KeyValuePair<int, int[]> pair in m_mapHasPlayers)
		{
			bool[] arrProgress;
			if (!m_mapRegisterProgress.TryGetValue(pair.Key, out arrProgress))
			{
				continue;
			}
			for (int i = 0; i < GRADE_COUNT; i++)
			{
				if (pair.Value[i] != 0 && arrProgress[i])
				{
					m_bEnable = true;
					yield break;
				}
			}
		}
		yield break;
	}
}
