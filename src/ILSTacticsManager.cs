/*
 * Holds four squads' lineups and tactics as parallel 2D arrays indexed by squad, and saves or
 * loads them as one comma-separated local file. Each squad has 18 player IDs, 18 formation values,
 * 18 per-player tactic strings, 2 team tactic values and 9 role IDs. The static m_curIndex selects
 * the active squad that the overloads without an index read and write. Awake sizes and zeroes the
 * arrays, so every accessor must run after it. LoadSquad reads fields in exactly the order
 * SaveSquad writes them, so the two must change together.
 */
using UnityEngine;

public class ILSTacticsManager : ILSSingleton<ILSTacticsManager> {

	const int MAX_SQUAD = 4;
	/// <summary>
	/// Static, so every instance shares it; LoadSquad sets it from the ACTIVE marker.
	/// </summary>
	public static int m_curIndex = 0;

	public int[,] m_aPlayerID;
	public int[,] m_aFMT;
	public string[,] m_aPrivateTactics;
	public int[,] m_aTeamTactics;
	public int[,] m_aTeamRole;

	bool m_bLoadSuccess = true;

	void Awake()
	{
		// The 18, 2 and 9 sizes here match the loop bounds in every setter and the field layout of
		// the file.
		m_aPlayerID = new int[MAX_SQUAD, 18];
		m_aFMT = new int[MAX_SQUAD, 18];
		m_aPrivateTactics = new string[MAX_SQUAD, 18];

		m_aTeamTactics = new int[MAX_SQUAD, 2];
		m_aTeamRole = new int[MAX_SQUAD, 9];

		for (int i = 0; i < MAX_SQUAD; ++i)
		{
			for (int j = 0; j < 18; ++j) {
				m_aPlayerID [i, j] = 0;
				m_aFMT [i, j] = 0;
				m_aPrivateTactics [i, j] = string.Empty;
			}

			for (int j = 0; j < 2; ++j) {
				m_aTeamTactics [i, j] = 0;
			}

			for (int j = 0; j < 9; ++j) {
				m_aTeamRole [i, j] = 0;
			}
		}
	}

	void Start()
	{
	}

	public void SetTeamTactics(int type, int value)
	{
		// type must be 0 or 1; any other value throws IndexOutOfRangeException.
		m_aTeamTactics [m_curIndex, type] = value;
	}

	public int GetTeamTactics (int type)
	{
		return m_aTeamTactics [m_curIndex, type];
	}

	public int GetTeamTactics (int index, int type)
	{
		return m_aTeamTactics [index, type];
	}

	public int GetTeamRole (int roleType)
	{
		// roleType must be 0 to 8.
		return m_aTeamRole [m_curIndex, roleType];
	}

	public int GetTeamRole (int index, int roleType)
	{
		return m_aTeamRole [index, roleType];
	}

	public void SetTeamRole (int roleType, int value)
	{
		m_aTeamRole [m_curIndex, roleType] = value;
	}

	public int[] GetTeamRoleArray (int index)
	{
		// Builds a new array from the squad's row, so changing it leaves the stored roles
		// unchanged.
		int[] retData = new int[9];

		for (int i = 0; i < 9; i++) {
			retData [i] = m_aTeamRole [index, i];
		}

		return retData;
	}

	public void SetPlayerID(int[] aPlayerID)
	{
		// Reads the first 18 entries; a shorter array throws part-way, leaving the earlier slots
		// already overwritten.
		for (int i = 0; i < 18; ++i)
		{
			m_aPlayerID [m_curIndex, i] = aPlayerID[i];
		}
	}

	public void SetPlayerFormation(int[] aFMT)
	{
		for (int i = 0; i < 18; ++i)
		{
			m_aFMT [m_curIndex, i] = aFMT [i];
		}
	}

	public void SetPlayerTactics(string[] aPrivate)
	{
		for (int i = 0; i < 18; ++i)
		{
			m_aPrivateTactics [m_curIndex, i] = aPrivate [i];
		}
	}

	public void SetTeamTactics(int[] aTactics, int[] aRoleID)
	{
		for (int i = 0; i < 2; ++i)
		{
			m_aTeamTactics [m_curIndex, i] = aTactics [i];
		}

		for (int i = 0; i < 9; ++i)
		{
			m_aTeamRole [m_curIndex, i] = aRoleID [i];
		}
	}

	public void SetPlayerID(int index, int[] aPlayerID)
	{
		// The index overloads write any squad, not only the active one.
		for (int i = 0; i < 18; ++i)
		{
			m_aPlayerID [index, i] = aPlayerID[i];
		}
	}

	public void SetPlayerFormation(int index, int[] aFMT)
	{
		for (int i = 0; i < 18; ++i)
		{
			m_aFMT [index, i] = aFMT [i];
		}
	}

	public void SetPlayerTactics(int index, string[] aPrivate)
	{
		for (int i = 0; i < 18; ++i)
		{
			m_aPrivateTactics [index, i] = aPrivate [i];
		}
	}

	public void SetTeamTactics(int index, int[] aTactics, int[] aRoleID)
	{
		for (int i = 0; i < 2; ++i)
		{
			m_aTeamTactics [index, i] = aTactics [i];
		}

		for (int i = 0; i < 9; ++i)
		{
			m_aTeamRole [index, i] = aRoleID [i];
		}
	}

	public void SetPlayerID(int[,] aPlayerID)
	{
		// Whole-table overloads copy 4 by 18 entries, so the source must be at least that large in
		// both dimensions.
		for (int i = 0; i < 4; ++i)
		{
			for (int j = 0; j < 18; ++j) 
			{
				m_aPlayerID [i, j] = aPlayerID [i, j];
			}
		}
	}

	public void SetPlayerFormation(int[,] aFMT)
	{
		for (int i = 0; i < 4; ++i)
		{
			for (int j = 0; j < 18; ++j) 
			{
				m_aFMT [i, j] = aFMT [i, j];
			}
		}
	}

	public void SetPlayerTactics(string[,] aPrivate)
	{
		for (int i = 0; i < 4; ++i)
		{
			for (int j = 0; j < 18; ++j) 
			{
				m_aPrivateTactics [i, j] = aPrivate [i, j];
			}
		}
	}

	public void SetTeamTactics(int[,] aTactics, int[,] aRoleID)
	{
		// Both tables are copied in full, tactics (4 by 2) first and then roles (4 by 9).
		for (int i = 0; i < 4; ++i)
		{
			for (int j = 0; j < 2; ++j) 
			{
				m_aTeamTactics [i, j] = aTactics [i, j];
			}
		}

		for (int i = 0; i < 4; ++i)
		{
			for (int j = 0; j < 9; ++j) 
			{
				m_aTeamRole [i, j] = aRoleID [i, j];
			}
		}
	}

	public bool LoadSquad()
	{
		string strTactics = ILSFile.Read (string.Format ("Squad_Local.inl"));

		// A null read returns false and leaves all arrays and m_curIndex as they were.
		if (strTactics == null) {
			return false;
		}

		string delim = ",";
		string[] aEntityData = strTactics.Split (delim.ToCharArray ());

		// Each squad takes 1 + 18 + 18 + 18 + 2 + 9 = 66 fields, and 4 squads give 264. SaveSquad
		// ends every field with a comma, which adds one empty piece after the split, hence Length
		// - 1. A tactic string containing a comma changes this count.
		if ((aEntityData.Length - 1) != 264) {
			Debug.Log ("Tactics File Load Failed.");
			return false;
		}
		int iCursor = 0;

		for (int i = 0; i < MAX_SQUAD; ++i) 
		{
			string act = aEntityData [iCursor++];
			// With no ACTIVE squad, m_curIndex keeps its previous value; if several are marked,
			// the last one wins.
			if (act == "ACTIVE") 
			{
				m_curIndex = i;
			}

			for (int j = 0; j < 18; ++j) {
				// A non-numeric field throws FormatException, after earlier squads have already
				// been overwritten.
				m_aPlayerID [i, j] = System.Convert.ToInt32 (aEntityData [iCursor++]);
			}

			for (int j = 0; j < 18; ++j) {
				m_aFMT [i, j] = System.Convert.ToInt32 (aEntityData [iCursor++]);
			}

			for (int j = 0; j < 18; ++j) {
				m_aPrivateTactics [i, j] = aEntityData [iCursor++];
			}

			for (int j = 0; j < 2; ++j) {
				m_aTeamTactics [i, j] = System.Convert.ToInt32 (aEntityData [iCursor++]);
			}

			for (int j = 0; j < 9; ++j) {
				m_aTeamRole [i, j] = System.Convert.ToInt32 (aEntityData [iCursor++]);
			}
		}

		return true;
	}

	public void SaveSquad()
	{
		string strHash = string.Empty;

		for(int i = 0; i < MAX_SQUAD; ++i)
		{
			// The marker is followed by a comma and a space, so the first player ID reads back
			// with a leading space, which Convert.ToInt32 accepts.
			strHash += string.Format ("{0}, ", ((m_curIndex == i) ? "ACTIVE" : "INACTIVE"));

			for (int j = 0; j < 18; ++j) {
				strHash += string.Format ("{0},", m_aPlayerID [i, j]);
			}

			for (int j = 0; j < 18; ++j) {
				strHash += string.Format ("{0},", m_aFMT [i, j]);
			}

			for (int j = 0; j < 18; ++j) {
				strHash += string.Format ("{0},", m_aPrivateTactics [i, j]);
			}

			for (int j = 0; j < 2; ++j) {
				strHash += string.Format ("{0},", m_aTeamTactics [i, j]);
			}

			for (int j = 0; j < 9; ++j) {
				strHash += string.Format ("{0},", m_aTeamRole [i, j]);
			}
		}

		// Every field, including the last, ends in a comma, giving the 265 split pieces LoadSquad
		// expects.
		ILSFile.Write ("Squad_Local.inl", strHash);
	}
}
