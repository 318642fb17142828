/// <summary>
/// Fills one reward row: rank text, localized item with count and unit, and SP or a dash when it is
/// "0". The check mark shows only when iType equals myJoin and myRank equals the row's iRank, or
/// the row is rank 32 and myRank is non-zero and higher, so rank 40 marks the 32 row.
/// </summary>
public class ILSCtrlItemTourReward : ILSCtrl
{
    public UILabel m_lblGrade;
    public UILabel m_lblReward1;
    public UILabel m_lblReward2;
    public UISprite m_sprCheckMark;

    public void SetData(sDataTournament data, int iType, int myJoin, int myRank)
    {
        m_lblGrade.text = data.szRank;
        var szReward = ILSSingleton<ILSDataManager>.inst.GetString("item", data.szKeyRewardItem);
        m_lblReward1.text = szReward + " " + data.szKeyRewardCount + ILSSingleton<ILSDataManager>.inst.GetString("item", "EA");
        m_lblReward2.text = ((data.szKeyRewardSP == "0") ? "-" : data.szKeyRewardSP + " " + ILSSingleton<ILSDataManager>.inst.GetString("item", "SP"));

        var show = false;
        if (iType == myJoin)
        {
            show = (myRank == data.iRank) ? true : false;
            if ((show == false) && (data.iRank == 32) && (myRank != 0) && (myRank > data.iRank))
            {
                show = true;
            }
        }

        m_sprCheckMark.alpha = show ? 1.0f : 0.0f;
    }
}
