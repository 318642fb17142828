/*
 * Holds color tables and name arrays set on the component, and looks them up by index. The
 * costume, emblem and uniform getters fall back to white when the index is at or beyond the table
 * length.
 */
using UnityEngine;

public class ILSColorManager : ILSSingleton<ILSColorManager>
{
	public string[] mUniformNames;
	public Color[] mUniformColors;
	
	public string[] mCustumeNames;
	public Color[] mCustumeColors;
	
	public string[] mEmblemNames;
	public Color[] mEmblemColors;
	
 	public Color[] m2DTeamColors;
	
 	public Color[] mEquipItemTypeColors;
	public Color[] mTourBGColors;
	public Color[] mTourNameColors;
	public Color[] mTourTeamColors;
	public Color[] m_TourBetColors;
	
	/// <summary>
	/// A negative index is not caught by the length check and still throws.
	/// </summary>
	public Color GetCustumeColor(int iIndex)
	{
		if (mCustumeColors.Length > iIndex)
		{
			return mCustumeColors[iIndex];
		}
		return Color.white;
	}

	public Color GetEmblemColor(int iIndex)
	{
		if (mEmblemColors.Length > iIndex)
		{
			return mEmblemColors[iIndex];
		}
		return Color.white;
	}

	public Color GetUniformColor(int iIndex)
	{
		if (mUniformColors.Length > iIndex)
		{
			return mUniformColors[iIndex];
		}		
		return Color.white;
	}

	/// <summary>
	/// No bounds check here or in GetEquipItemTypeColors, so an out-of-range index throws.
	/// </summary>
	public Color Get2DTeamColor(int iTeam)
	{
		return m2DTeamColors[iTeam];
	}

	public Color GetEquipItemTypeColors(int iType)
	{
		return mEquipItemTypeColors[iType];
	}

	
	
}
