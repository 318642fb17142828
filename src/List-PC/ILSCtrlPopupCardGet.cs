/*
 * Plays a reveal animation for one newly obtained player card, or for a batch of them one at a
 * time, then shows the card with a title, a roster count and a chat announcement. SetPopup sets
 * m_nOpenCount and the player, and SetPopupData activates the popup and starts the
 * BeginEffectScene coroutine. OnClickExit does nothing until that coroutine shows the skip text.
 * It then either moves to the next card in m_plyerlist and restarts the coroutine, or, on the last
 * card, closes and calls the buff display popup. bIsStart limits the opening card-back split to
 * the first card, and bSkipEffect shortens every grade effect wait.
 */
using UnityEngine;
using System.Collections;
using ILoveSoccer;

public class ILSCtrlPopupCardGet : ILSCtrl
{

    public ILSCtrlCard m_detailPlayer;
    public UISprite m_sprCardBack1;
    public UISprite m_sprCardBack2;
    public UISprite m_sprCardRotate;
    public Transform m_trmContent;
    public UILabel m_lblTitle;
    public UILabel m_lblCount;
    public Transform m_trmSkipText;
    public ILSEffectUI effectStart;
    public ILSEffectUI[] effectGrade;

    protected CPlayer m_player;
    protected CPlayerList m_plyerlist;
    /// <summary>
    /// Cards still to reveal, counting the one on screen; 1 means the current card is the last.
    /// </summary>
    protected int m_nOpenCount;

    ILSPanelPlayer.eMode m_eMode;
    /// <summary>
    /// Set by SetPopupData and cleared once the opening animation has run, so in a batch only the
    /// first card gets the card-back split and later cards go straight to the rotating card.
    /// </summary>
    bool bIsStart = false;
    /// <summary>
    /// Number of grade effects played for the current card; it indexes effectGrade and
    /// m_szGradeName, so effectGrade needs at least this many entries.
    /// </summary>
    int cardGrade = 0;
    /// <summary>
    /// When nonzero, replaces the grade read from the card, for every card shown.
    /// </summary>
    public int TestGrade = 0;

    /// <summary>
    /// Background music is muted while the popup is open, and OnClickExit turns it back on only
    /// when the last card is closed.
    /// </summary>
    protected override void OnEnable()
    {
        ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.SetBGMEnable(false);
    }

    void OnClickExit()
    {
        // The skip text appears only at the end of BeginEffectScene, so clicks during the
        // animation are ignored.
        if (!m_trmSkipText.gameObject.active)
            return;

        // Stops every grade effect started for the current card before closing or starting the
        // next one.
        for (int i = 0; i < cardGrade; ++i)
        {
            effectGrade[i].EndEffect();
        }

        if (m_nOpenCount == 1)
        {
            ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.SetBGMEnable(true);

            gameObject.SetActive(false);
            ILSCtrlPopupBuffDisplay ctrlBuffDisplay = (ILSCtrlPopupBuffDisplay)ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupBuffDisplay);
            ctrlBuffDisplay.CheckNewPlayer();
        }
        else
        {
            // With a batch of 3, the first card shown is cPlayer[0] with the count at 3; exits
            // then give index 3-2=1, then 3-1=2, and the third exit closes.
            --m_nOpenCount;

            m_player = m_plyerlist.cPlayer[m_plyerlist.nCount - m_nOpenCount];
            StartCoroutine("BeginEffectScene");
        }

        // The tutorial step advances on every exit click, including clicks that only move to the
        // next card.
        ILSSingleton<ILSTutorialManager>.inst.AddStep();
    }

    /// <summary>
    /// Single-card entry: the skip flag sets whether grade effects play at full length, and the
    /// mode selects the title and the announcement format.
    /// </summary>
    public void SetPopup(CPlayer player, bool IsSkipEnable, ILSPanelPlayer.eMode mode = ILSPanelPlayer.eMode.Base)
    {
        m_nOpenCount = 1;
        bSkipEffect = IsSkipEnable;
        m_eMode = mode;
        SetPopupData(player);
    }

    /// <summary>
    /// Batch entry: the first card is shown now and the rest by OnClickExit, always without
    /// skipping; the list must hold at least one player.
    /// </summary>
    public void SetPopup(CPlayerList plyaerlist)
    {
        m_nOpenCount = plyaerlist.nCount;
        m_plyerlist = plyaerlist;
        bSkipEffect = false;
        m_eMode = ILSPanelPlayer.eMode.Base;

        SetPopupData(m_plyerlist.cPlayer[0]);
    }

    void SetPopupData(CPlayer player)
    {
        gameObject.SetActive(true);

        // The detail card stays hidden and unclickable until the reveal finishes.
        m_detailPlayer.gameObject.GetComponent<BoxCollider>().enabled = false;
        m_detailPlayer.gameObject.SetActive(false);
        m_player = player;

        bIsStart = true;
        StartCoroutine("BeginEffectScene");
    }

    bool bSkipEffect;
    public IEnumerator BeginEffectScene()
    {
        float fTime = 0f;

        m_trmContent.gameObject.SetActive(false);
        m_trmSkipText.gameObject.SetActive(false);
        m_sprCardRotate.gameObject.SetActive(false);
        // Resets the card holder's rotation so each card starts face-on.
        m_detailPlayer.transform.parent.localRotation = Quaternion.Euler(Vector3.zero);

        m_detailPlayer.SetPlayerData(eDisplayCardType.Detail, m_player);

        cardGrade = TestGrade == 0 ? m_detailPlayer.GetGrade() : TestGrade;
        for (int i = 0; i < cardGrade; ++i)
        {
            effectGrade[i].ReadyEffect();
        }

        // The card-back split runs only for the first card of a popup and only when effects are
        // not skipped.
        if (!bSkipEffect && bIsStart)
        {
            bIsStart = false;

            effectStart.PlayEffect();

            m_sprCardBack1.gameObject.SetActive(true);
            m_sprCardBack2.gameObject.SetActive(true);

            m_sprCardBack1.transform.localPosition = Vector3.zero;
            m_sprCardBack2.transform.localPosition = Vector3.zero;

            iTweenEvent.GetEvent(m_sprCardBack1.gameObject, "MoveLeft").Play();
            iTweenEvent.GetEvent(m_sprCardBack2.gameObject, "MoveRight").Play();

            // Waits effectStart.lifeTime seconds of accumulated frame time.
            while (fTime < effectStart.lifeTime)
            {
                fTime += Time.deltaTime;
                yield return null;
            }

            effectStart.EndEffect();

            m_sprCardBack1.gameObject.SetActive(false);
            m_sprCardBack2.gameObject.SetActive(false);
        }

        m_sprCardRotate.transform.localScale = Vector3.one;
        m_sprCardRotate.gameObject.SetActive(true);

        iTweenEvent.GetEvent(m_sprCardRotate.gameObject, "ScaleFrom").Play();
        fTime = 0f;
        // Grade effects start one after another. Each waits its lifeTime, except the last, which
        // waits 1 s, and skip mode waits 0.2 s per effect. For grade 3 with lifeTimes of 0.5, that
        // is 0.5+0.5+1.0 = 2.0 s, or 0.6 s when skipping.
        for (int i = 0; i < cardGrade; ++i)
        {
            float effectTime = effectGrade[i].lifeTime;
            effectGrade[i].PlayEffect();
            if (!bSkipEffect)
            {
                if (cardGrade == i + 1)
                    effectTime = 1f;

                while (fTime < effectTime)
                {
                    fTime += Time.deltaTime;
                    yield return null;
                }
            }
            else
            {
                while (fTime < 0.2f)
                {
                    fTime += Time.deltaTime;
                    yield return null;
                }
            }
            fTime = 0f;
        }

        m_sprCardRotate.gameObject.SetActive(false);
        m_trmContent.gameObject.SetActive(true);
        m_detailPlayer.gameObject.SetActive(true);

        iTweenEvent.GetEvent(m_detailPlayer.transform.parent.gameObject, "CardScale").Play();

        ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.PlayAudioClip(ILoveSoccer.eILSAudioClip.GetEnd, 1f, 1f);

        // Subtracts the cards not yet revealed from the club's player count. With 50 players and 3
        // cards left, it shows 48, then 49, then 50 as the batch advances.
        int curCount = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.nCount - (m_nOpenCount - 1);
        int maxCount = ILSSingleton<ILSClubManager>.inst.GetClubPlayerCardMaxCount();
        // The count turns red once 10 or fewer slots remain; for example, 50 of 60 is red and 49
        // of 60 is white.
        string clrCount = (maxCount - curCount <= 10) ? "ff0000" : "ffffff";
        m_lblCount.text = string.Format(ILSSingleton<ILSDataManager>.inst.GetString("getCard", "count"), clrCount, curCount, maxCount);

        // In enhance mode, only grade 4 and up is broadcast to chat, using the type0 format with
        // license and reinforce values.
        if (m_eMode == ILSPanelPlayer.eMode.Enhance)
        {
            m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "getCardReinforce");

            if (cardGrade >= 4)
            {
                string name = ILSSingleton<ILSClubManager>.inst.GetClubName();
                string grade = ILSGlobal.m_szGradeName[cardGrade];
                if (m_detailPlayer.GetCardType() == eILSCardType.Hero) grade += "[3cff3c][Hero][-]";
                string license = string.Format("{0}", m_detailPlayer.GetLicense());
                string reinforce = string.Format("{0}", m_detailPlayer.GetReinforce());
                string contentDetail = string.Format("type0,{0},{1},{2},{3}", name, grade, license, reinforce);
                ILSSingleton<ILSWebServer>.inst.RequestWebServerSendChat(0, eILSChatType.Boast, name, string.Empty, 0, string.Empty, contentDetail);
            }
        }
        else
        {
            // Other modes broadcast Hero cards and grade 5 and up (type4 for Combine, type2
            // otherwise); lower cards only add a local system chat line.
            m_lblTitle.text = ILSSingleton<ILSDataManager>.inst.GetString("label", "getCard1");

            string name = ILSSingleton<ILSClubManager>.inst.GetClubName();
            string grade = ILSGlobal.m_szGradeName[cardGrade];
            if (m_detailPlayer.GetCardType() == eILSCardType.Hero) grade += "[3cff3c][Hero][-]";
            string license = string.Format("{0}", m_detailPlayer.GetLicense());
            if (m_detailPlayer.GetCardType() == eILSCardType.Hero || cardGrade >= 5)
            {
                string contentDetail = string.Empty;
                if (m_eMode == ILSPanelPlayer.eMode.Combine)
                {
                    contentDetail = string.Format("type4,{0},{1},{2}", name, grade, license);
                }
                else
                {
                    contentDetail = string.Format("type2,{0},{1},{2}", name, grade, license);
                }
                ILSSingleton<ILSWebServer>.inst.RequestWebServerSendChat(0, eILSChatType.Boast, name, string.Empty, 0, string.Empty, contentDetail);
            }
            else
            {
                // Reuses the same variables with color markup, and license now holds the player's
                // name.
                name = string.Format("[00fff0]{0}[-]", name);
                grade = string.Format("[ff3c00]{0}[-]", grade);
                license = string.Format("[e4ff00]{0}[-]", m_detailPlayer.GetName());
                string content = string.Format(ILSSingleton<ILSDataManager>.inst.GetClientMessage("scout"), grade, license);
                ILSSingleton<ILSCtrlManager>.inst.AddSystemChatList(content);
            }

            // [achievement]
            ILSSingleton<ILSGPGSManager>.inst.AchievementComplete(eILSGPGSAchievement.Achievement17);

            // [tutorial] combine card - 5008
            ILSSingleton<ILSWebServer>.inst.RequestWebServerMissionTutorialClear(5008);
        }

        // Waits one more second after the reveal before showing the skip text, so the exit can't
        // be triggered at once.
        fTime = 0f;
        while (fTime < 1)
        {
            fTime += Time.deltaTime;
            yield return null;
        }

        m_trmSkipText.gameObject.SetActive(true);

        yield break;
    }
}
