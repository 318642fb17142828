/// <summary>
/// Shows one bracket match from a CTournamentMatchResult: params 1 to 5 hold the home ID, name,
/// nation, emblem and score, 7 to 11 the same for the away side. An away ID of 0 is a bye: only
/// home emblem, name and nation are written and the other widgets are left untouched. SetData
/// always ends by enabling the row; SetEnable toggles every root transform and records the flag.
/// Clicks act only while enabled, storing this row's team index on the lobby panel and requesting
/// squad info for both IDs with the current tournament index plus one.
/// </summary>
public class ILSCtrlItemTourVS : ILSCtrl
{
    public UnityEngine.Transform[] m_trmRoot;
    public UILabel[] m_lblName;
    public UILabel[] m_lblNation;
    public UILabel[] m_lblScore;
    public ILSCtrlEmblem[] m_ctrlEmblem;

    private int homeID;
    private int awayID;
    private int teamIdx;
    private bool m_bEnabled;

    public void SetData(int teamIndex, CTournamentMatchResult data)
    {
        teamIdx = teamIndex;
        homeID = System.Convert.ToInt32(data.param[1]);
        awayID = System.Convert.ToInt32(data.param[7]);

        var bBye = (awayID == 0) ? true : false;

        m_ctrlEmblem[0].SetEmblem(System.Convert.ToInt32(data.param[4]));
        m_lblName[0].text = data.param[2];

        var level0 = ILSGlobal.ParseClubNation(data.param[3]);
        m_lblNation[0].text = ILSSingleton<ILSDataManager>.inst.GetNationCode(level0).szName;
        if (bBye == false)
        {
            m_ctrlEmblem[1].SetEmblem(System.Convert.ToInt32(data.param[10]));
            m_lblName[1].text = data.param[8];

            var level1 = ILSGlobal.ParseClubNation(data.param[9]);
            m_lblNation[1].text = ILSSingleton<ILSDataManager>.inst.GetNationCode(level1).szName;

            m_lblScore[0].text = data.param[5];
            m_lblScore[1].text = data.param[11];
        }

        SetEnable(true);
    }

    public void SetEnable(bool bEnable)
    {
        for (int i = 0; i < m_trmRoot.Length; ++i)
        {
            m_trmRoot[i].gameObject.SetActive(bEnable);
        }

        m_bEnabled = bEnable;
    }

    private void OnClickTeamCompare()
    {
        if (m_bEnabled)
        {
            ILSPanelMatchTourLobby.mSelectedTeam = teamIdx;
            ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentSquadInfo(ILSPanelMatchTournament.mCurTourIdx + 1, homeID, awayID);
        }
    }
}
