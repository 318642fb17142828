/*
 * Writes tournament status into two display slots, choosing the slot by list index mod 2, so a
 * later entry overwrites an earlier one in the same slot. Each entry sets the slot title, the
 * winner line and a status line that depends on the open type and whether the club joined.
 */
using UnityEngine;

public class ILSCtrlDisplayTournamentInfo : ILSCtrl
{
    //----< variables >----
    public UILabel[]		m_lblTitle;
    public UILabel[]		m_lblContent1;
    public UILabel[]		m_lblContent2;

    //----< functions >----------------
    public void SetData(CHomeTournamentInfoList list)
    {
        // One flag per slot. It is set when any entry in that slot is Open or Playing, and it
        // clears that slot's winner line after the loop even if a finished entry wrote it.
        bool[]	bClear	= new bool[2] {false, false};
        for(int i=0; i<list.nCount; ++i)
        {
            int		iTourType		= System.Convert.ToInt32(list.cHomeTournamentInfo[i].param[0]);
            int		iOpenType		= System.Convert.ToInt32(list.cHomeTournamentInfo[i].param[2]); // 0:N/A, 1:Open, 2:Playing, 3:End
            int		iJoin			= System.Convert.ToInt32(list.cHomeTournamentInfo[i].param[3]);
            int		iState			= System.Convert.ToInt32(list.cHomeTournamentInfo[i].param[1]);
            int		iStep			= System.Convert.ToInt32(list.cHomeTournamentInfo[i].param[6]);
            int		iRank			= System.Convert.ToInt32(list.cHomeTournamentInfo[i].param[5]);
            int		iRingCount		= System.Convert.ToInt32(list.cHomeTournamentInfo[i].param[4]);
            string	strChampion		= list.cHomeTournamentInfo[i].param[7];

            if(iOpenType != 0)
            {
                // The title key uses the list index plus 1, not the slot; for example, the entry
                // at index 2 uses "tourName3" in slot 0.
                m_lblTitle[i%2].text	= ILSSingleton<ILSDataManager>.inst.GetString("label", string.Format("tourName{0}", i+1));
            }
            // The winner line is written only for finished tournaments with a champion name.
            if(iOpenType == 3 && strChampion != string.Empty)
            {
                m_lblContent2[i%2].text	= string.Format("{0} [ffc600]{1}[-]", ILSSingleton<ILSDataManager>.inst.GetString("label", "winner"), strChampion);
            }
            bClear[i%2]				= (iOpenType == 1 || iOpenType == 2) ? true : bClear[i%2];
            if(iOpenType != 0)
            {
                if(iOpenType == 3)
                {
                    // A finished tournament shows "finish", or "finishrank" with the rank when the
                    // club joined.
                    m_lblContent1[i%2].text		= ILSSingleton<ILSDataManager>.inst.GetString("tour", "finish");
                    if(iJoin == 1)
                        m_lblContent1[i%2].text	= string.Format(ILSSingleton<ILSDataManager>.inst.GetString("tour", "finishrank"), iRank);
                }
                else
                {
                    if(iOpenType == 1)
                    {
                        // In the Open state, joined clubs see "register2" and others see
                        // "register0". Any other non-finished state starts from "register1".
                        if(iJoin == 1)			m_lblContent1[i%2].text = ILSSingleton<ILSDataManager>.inst.GetString("tour", "register2");
                        else					m_lblContent1[i%2].text = ILSSingleton<ILSDataManager>.inst.GetString("tour", "register0");
                    }
                    else									m_lblContent1[i%2].text = ILSSingleton<ILSDataManager>.inst.GetString("tour", "register1");
                    if(iOpenType == 2)
                    {
                        // In the Playing state, "register1" is always replaced. A ring count above
                        // 2 shows "round0" with the count, otherwise "round1", and a joined club
                        // with a nonzero rank gets "eliminatedrank".
                        if(iRingCount > 2)					m_lblContent1[i%2].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("tour", "round0"), iRingCount);
                        else								m_lblContent1[i%2].text = ILSSingleton<ILSDataManager>.inst.GetString("tour", "round1");
                        if(iJoin == 1 && iRank != 0)		m_lblContent1[i%2].text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("tour", "eliminatedrank"), iRank);
                    }
                }
            }
        }
        if(bClear[0])	m_lblContent2[0].text	= string.Empty;
        if(bClear[1])	m_lblContent2[1].text	= string.Empty;
    }
}
