/*
 * One row of the tournament adjustment list. SetAdjustment shows the season, the bet-mode name and
 * a translucent bet-mode colour, and enables the result button only when the state is not
 * nonExist. OnClickResult requests that season's result for the current tournament tab and records
 * the bet mode for the adjustment panel.
 */
using UnityEngine;
using ILoveSoccer;
public class ILSCtrlItemAdjustment : ILSCtrl {

    public UILabel m_lblSeason;
    public UILabel m_lblBetMode;
    public UILabel m_lblState;
    public UISprite m_sprBG;
    public UIImageButton m_lblAdjustment;
    
    private int mSeason;
    private int mBetMode;
    
    public void SetAdjustment(int season, int state, int betMode)
    {
        mSeason = season;
        mBetMode = betMode;
        m_lblSeason.text = string.Format("{0}", mSeason);
        // Bet modes are zero-based here but one-based in string keys and requests. For example,
        // mode 0 reads betTypeName1 and sends 1.
        m_lblBetMode.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "betTypeName" + (mBetMode+1));
        m_sprBG.color = ILSSingleton<ILSColorManager>.inst.m_TourBetColors[mBetMode];
        // Keeps the bet colour's RGB but sets alpha to 0.3.
        m_sprBG.color = new Color(m_sprBG.color.r, m_sprBG.color.g, m_sprBG.color.b, 0.3f);
        // The state check below overwrites this, so the state alone decides the button.
        m_lblAdjustment.isEnabled = season == 0 ? false : true;

        if (state != (int)eAdjustState.nonExist)
        {
            m_lblState.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("adjustState", state));
            m_lblAdjustment.isEnabled = true;
        }
        else
        {
            m_lblState.text = string.Format("-");
            m_lblAdjustment.isEnabled = false;
        }
    }

    public void OnClickResult()
    {
        int tabIdx = ILSPanelMatchTournament.mCurTourIdx;
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTournamentAdjustmentResult(mSeason, tabIdx + 1, mBetMode + 1);
        ILSPanelMatchTourAdjustment.selectedBetMode = mBetMode;
    }
}
