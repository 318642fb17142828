/*
 * Works with uniform settings stored as one 9-digit integer made of three 3-digit set indices, one
 * for each eUniformSets value. GetSetsList filters the data manager's uniform-set table by type
 * and by unlock condition; MakeRandomUniformParam builds an integer from random picks, and
 * GetUniformSet reads one index back out. GetUniformPartMaterial turns a set index into a coloured
 * copy of one of the inspector materials. CheckCurrentRelease caches club level, VIP level and the
 * count of unlocked sets, so it can report when a level change unlocked something.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ILSUniformManager : ILSSingleton<ILSUniformManager>
{
	/// <summary>
	/// Indexed by the part data's iMaterialIndex; an index past the end yields no material.
	/// </summary>
	public Material[] m_matUpper;
	public Material[] m_matLower;
	public Material[] m_matShoes;
	public Material[] m_matGlove;

	int m_curLevel = 0;
	int m_curVIP = 0;
	int m_curAllCount = 0;

	public List<sDataUniformSet> GetSetsList(eUniformSets eType, bool bOnlyEnable)
	{
		List<sDataUniformSet> vecRes = new List<sDataUniformSet>();

		// Visits every entry in the table.
		Dictionary<int, sDataUniformSet>.Enumerator iter = ILSSingleton<ILSDataManager>.inst.m_mapUniformSet.GetEnumerator(); 

		while (iter.MoveNext())
		{
			sDataUniformSet data;
			bool bFind = ILSSingleton<ILSDataManager>.inst.m_mapUniformSet.TryGetValue(iter.Current.Key, out data);

			if (bFind)
			{
				if ((int)eType == data.iType)
				{
					// A set is kept when filtering is off, when it is unlocked, or on a non-live
					// build.
					if (bOnlyEnable == false || IsReleased(data) || ILSSingleton<ILSDataManager>.inst.Build_IsLiveServer == false)
						vecRes.Add(data);
				}
			}
		}

		return vecRes;
	}

	/// <summary>
	/// "Nation" and "CreateClub" sets are always unlocked. "ClubLevel" and "VIPLevel" sets compare
	/// szScript, read as an integer, with the current level: with szScript "5", the set unlocks at
	/// level 5 or higher. Any other title returns false. Convert.ToInt32 throws on non-numeric
	/// text.
	/// </summary>
	bool IsReleased(sDataUniformSet data)
	{
		if(data.szReleaseTitle == "Nation" || data.szReleaseTitle == "CreateClub")
		{
			return true;
		}
		else if (data.szReleaseTitle == "ClubLevel")
		{
			int iClubLevel = ILSSingleton<ILSClubManager>.inst.GetClubLevel();
			int iScript = Convert.ToInt32(data.szScript);
			if(iScript <= iClubLevel)
				return true;
		}
		else if (data.szReleaseTitle == "VIPLevel")
		{
			int iVIPLevel = ILSGlobal.GetVIPLevel();
			int iScript = Convert.ToInt32(data.szScript);
			if(iScript <= iVIPLevel)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Reads three digits at offset eSet*3 from the decimal form of iParam. For example, 123456789
	/// with eSet 2 reads "789" and returns 789. A value that is not exactly 9 digits is replaced by
	/// the fixed default before reading.
	/// </summary>
	public int GetUniformSet(eUniformSets eSet, int iParam)
	{
		string szParam = string.Format("{0}", iParam);
		if (szParam.Length != 9)
			szParam = "801901500";

		return Convert.ToInt32(szParam.Substring((int)eSet * 3, 3));
	}

	/// <summary>
	/// Returns null when the set or part lookup returns index 0, or when the material index is out
	/// of range. new Material copies the inspector material, so setting the colour leaves the
	/// shared asset unchanged.
	/// </summary>
	public Material GetUniformPartMaterial(eUniformPart ePart, int iUniformSet)
	{
		sDataUniformSet data = ILSSingleton<ILSDataManager>.inst.GetUniformSet(iUniformSet);
		if (data.iIndex == 0)
			return null;

		sDataUniformParts parts = ILSSingleton<ILSDataManager>.inst.GetUniformParts(data.iPartsIndex[(int)ePart]);
		if (parts.iIndex == 0)
			return null;

		Material matRes = null;

		if (ePart == eUniformPart.Upper && parts.iMaterialIndex < m_matUpper.Length)
			matRes = new Material(m_matUpper[parts.iMaterialIndex]);
		else if (ePart == eUniformPart.Lower && parts.iMaterialIndex < m_matLower.Length)
			matRes = new Material(m_matLower[parts.iMaterialIndex]);
		else if (ePart == eUniformPart.Shoes && parts.iMaterialIndex < m_matShoes.Length)
			matRes = new Material(m_matShoes[parts.iMaterialIndex]);
		else if (ePart == eUniformPart.Gloves && parts.iMaterialIndex < m_matGlove.Length)
			matRes = new Material(m_matGlove[parts.iMaterialIndex]);

		if (matRes != null)
			matRes.color = ILSSingleton<ILSColorManager>.inst.GetUniformColor(parts.iColorIndex);

		return matRes;
	}

	public string GetUniformTitle(sDataUniformSet data)
	{
		string szDesc = string.Empty;

		// For "Event", szScript is itself the string key; other titles use the title as the key
		// and fill the {0} slot with szScript when it is not empty.
		if ( data.szReleaseTitle == "Event" )
		{
			szDesc = ILSSingleton<ILSDataManager>.inst.GetString("releaseDecs", data.szScript );
		}
		else
		{
			szDesc   = ILSSingleton<ILSDataManager>.inst.GetString("releaseDecs", data.szReleaseTitle);
			if (data.szScript != string.Empty)
				szDesc = string.Format(szDesc, data.szScript);
		}

		return szDesc;
	}

	public string GetUniformSubTitle(sDataUniformSet data)
	{
		// Both a table name and a key are needed for the lookup.
		if (data.szSubTitle == string.Empty || data.szSubScript == string.Empty)
			return string.Empty;

		return ILSSingleton<ILSDataManager>.inst.GetString(data.szSubTitle, data.szSubScript);
	}

	/// <summary>
	/// Picks one set of each of the three types at random and concatenates their indices, so 101,
	/// 202 and 303 give 101202303. Random.Range(int, int) excludes its upper bound. An empty list
	/// for a type makes the indexer throw. Each index needs exactly three digits for
	/// GetUniformSet's 9-digit check to pass.
	/// </summary>
	public int MakeRandomUniformParam(bool bOnlyEnable = true)
	{
		int[] iUniformSetNumber = new int[3];

		for (int i = 0; i < 3; i++)
		{
			List<sDataUniformSet> listSets = new List<sDataUniformSet>();
			listSets = GetSetsList((eUniformSets)i, bOnlyEnable);
			int iSet = UnityEngine.Random.Range(0, listSets.Count);
			iUniformSetNumber[i] = listSets[iSet].iIndex;
		}

		string szSetting = string.Format("{0}{1}{2}", iUniformSetNumber[0], iUniformSetNumber[1], iUniformSetNumber[2]);
		return Convert.ToInt32(szSetting);
	}

	/// <summary>
	/// The first call, when m_curLevel is 0, only records the levels and the unlocked count and
	/// returns false. Later calls return true when the club or VIP level has changed and the
	/// unlocked count has also changed. If the count stays the same, the stored level is not
	/// updated, so the count is checked again on the next call.
	/// </summary>
	public bool CheckCurrentRelease()
	{
		if (m_curLevel == 0)
		{
			m_curLevel = ILSSingleton<ILSClubManager>.inst.GetClubLevel();
			m_curVIP = ILSGlobal.GetVIPLevel();

			GetPartListSimple();

			return false;
		}
		else if (m_curLevel != ILSSingleton<ILSClubManager>.inst.GetClubLevel())
		{
			if (GetPartListSimple())
			{
				m_curLevel = ILSSingleton<ILSClubManager>.inst.GetClubLevel();
				return true;
			}
		}
		else if (m_curVIP != ILSGlobal.GetVIPLevel() && GetPartListSimple())
		{
			m_curVIP = ILSGlobal.GetVIPLevel();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Counts unlocked sets, stores that count, and returns whether it differs from the count
	/// stored by the previous call.
	/// </summary>
	bool GetPartListSimple()
	{
		int iAllCount = 0;

		Dictionary<int, sDataUniformSet>.Enumerator iter = ILSSingleton<ILSDataManager>.inst.m_mapUniformSet.GetEnumerator(); 

		while (iter.MoveNext())
		{
			sDataUniformSet data;
			bool bFind = ILSSingleton<ILSDataManager>.inst.m_mapUniformSet.TryGetValue(iter.Current.Key, out data);

			if (bFind)
			{
				if (IsReleased(data))
					iAllCount++;
			}
		}

		bool iOld= false;
		if (iAllCount != m_curAllCount)
			iOld = true;

		m_curAllCount = iAllCount;

		return iOld;
	}
}
