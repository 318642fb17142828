using System;
using System.Collections.Generic;
using UnityEngine;

// club emblems: 4 parts (eEmblemPart), each an index 0~99 of the Emblem table,
// packed in one number, two digits a part: BG, Symbol, DecoFront, DecoBack
public class ILSEmblemManager : ILSSingleton<ILSEmblemManager>
{
	const int PART_COUNT = 4;

	int m_curLevel = 0;
	int m_curVIP = 0;
	int m_curAllCount = 0;

	public int MakeEmblemParam(int iBG, int iSymbol, int iDecoFront, int iDecoBack)
	{
		return ((iBG * 100 + iSymbol) * 100 + iDecoFront) * 100 + iDecoBack;
	}

	public int GetEmblemPart(eEmblemPart ePart, int iEmblemParam)
	{
		int iDiv = 1;
		for (int i = (int)ePart; i < PART_COUNT - 1; i++)
		{
			iDiv *= 100;
		}
		return (iEmblemParam / iDiv) % 100;
	}

	// the emblems of a part, only those released to this club if bOnlyEnable (all on a test server)
	public List<sDataEmblem> GetPartList(eEmblemPart ePart, bool bOnlyEnable)
	{
		List<sDataEmblem> listRes = new List<sDataEmblem>();
		foreach (sDataEmblem data in ILSSingleton<ILSDataManager>.inst.m_mapEmblem.Values)
		{
			if (data.iType != (int)ePart)
			{
				continue;
			}
			if (bOnlyEnable == false || IsReleased(data) || ILSSingleton<ILSDataManager>.inst.Build_IsLiveServer == false)
			{
				listRes.Add(data);
			}
		}
		return listRes;
	}

	bool IsReleased(sDataEmblem data)
	{
		if (data.szReleaseTitle == "Nation" || data.szReleaseTitle == "CreateClub")
		{
			return true;
		}
		if (data.szReleaseTitle == "ClubLevel")
		{
			return Convert.ToInt32(data.szScript) <= ILSSingleton<ILSClubManager>.inst.GetClubLevel();
		}
		if (data.szReleaseTitle == "VIPLevel")
		{
			return Convert.ToInt32(data.szScript) <= ILSGlobal.GetVIPLevel();
		}
		return false;
	}

	// how an emblem is released ("releaseDecs" strings)
	public string GetEmblemTitle(sDataEmblem data)
	{
		if (data.szReleaseTitle == "Event")
		{
			return ILSSingleton<ILSDataManager>.inst.GetString("releaseDecs", data.szScript);
		}

		string szDesc = ILSSingleton<ILSDataManager>.inst.GetString("releaseDecs", data.szReleaseTitle);
		if (data.szScript != string.Empty)
		{
			szDesc = string.Format(szDesc, data.szScript);
		}
		return szDesc;
	}

	// an emblem of random parts, as text
	public string MakeRandomEmblemParam(bool bOnlyEnable = true)
	{
		int[] arrPart = new int[PART_COUNT];
		for (int i = 0; i < PART_COUNT; i++)
		{
			List<sDataEmblem> listPart = GetPartList((eEmblemPart)i, bOnlyEnable);
			if (listPart.Count > 0)
			{
				arrPart[i] = listPart[UnityEngine.Random.Range(0, listPart.Count)].iIndex;
			}
		}
		return string.Format("{0}", MakeEmblemParam(arrPart[0], arrPart[1], arrPart[2], arrPart[3]));
	}

	// true when the club's level or VIP level released new emblems since the last check
	public bool CheckCurrentRelease()
	{
		if (m_curLevel == 0)
		{
			m_curLevel = ILSSingleton<ILSClubManager>.inst.GetClubLevel();
			m_curVIP = ILSGlobal.GetVIPLevel();
			CountReleased();
			return false;
		}
		if (m_curLevel != ILSSingleton<ILSClubManager>.inst.GetClubLevel())
		{
			m_curLevel = ILSSingleton<ILSClubManager>.inst.GetClubLevel();
			return CountReleased();
		}
		if (m_curVIP != ILSGlobal.GetVIPLevel())
		{
			m_curVIP = ILSGlobal.GetVIPLevel();
			return CountReleased();
		}
		return false;
	}

	// true if the count of released emblems changed
	bool CountReleased()
	{
		int iAllCount = 0;
		foreach (sDataEmblem data in ILSSingleton<ILSDataManager>.inst.m_mapEmblem.Values)
		{
			if (IsReleased(data))
			{
				iAllCount++;
			}
		}
		bool bChanged = (iAllCount != m_curAllCount);
		m_curAllCount = iAllCount;
		return bChanged;
	}
}
