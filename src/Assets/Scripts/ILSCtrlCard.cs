/*
 * Displays one player card built from a player record's string parameter array. SetPlayerData
 * parses the record into fields, then turns labels and sprites on or off depending on the display
 * type (List, Detail or Slot) and the card's formation. The overloads that take a list index or
 * panel root also link the card to a checkbox grid and button targets through _SetRoot. Slot cards
 * forward press and drag events to the ILSCardManager singleton, and SwapParent exchanges two
 * cards' parents together with their shared formation entries. Training-camp cards in List mode
 * run a coroutine that polls the clock until training finishes.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ILoveSoccer;


public class ILSCtrlCard : ILSCtrl
{
    public UILabel		m_lblName;
    
	public UILabel		m_lblPosition;
	public UILabel 		m_lblLevel;
    public UILabel		m_lblState;

    public UILabel		m_lblGrade;//GRADE
    public UILabel      m_lblGradeExp;//NEXT GRADE EXP

    public UILabel		m_lblReinforce;

    public UISprite		m_sprPicture;
    public UISprite     m_sprNation;
    public UISprite		m_sprFocus;

    public UISprite  	m_sprState;
    public UISprite		m_sprCaptine;
    public UISprite		m_sprChanged;
    public UISprite 	m_sprUniform;
	public UISprite 	m_sprUniformCover;
    public UISprite		m_sprMark;
    public UISprite		m_sprMarkFront;
    
    public UISprite		m_sprBack;
    public UISprite		m_sprBack2;
    public UISprite		m_sprSkin1;
    public UISprite		m_sprSkin2;
    public UISprite		m_sprLock;

    public ILSButtonMessage	m_btnDetail;

    public UIButtonMessage	m_btnSwap;

    public UIImageButton    m_btnTrainingComplete;

    public Transform	m_trmGrade;
    public Transform[]	m_trmLightDeco;
    
    protected eDisplayCardType m_eDisCardType	= eDisplayCardType.List;
	protected eILSFormation m_eFormation		= eILSFormation.Reserve;
    
	/// <summary>
	/// Grade is 1-based, because every colour lookup below uses m_iGrade-1.
	/// </summary>
	protected int	m_iGrade			        = -1;
	protected int	m_iID				        = -1;
	/// <summary>
	/// Position in ILSCardManager.m_listFMT, and also the ID given to the checkbox. Only the
	/// overloads that take listIndex set it, and it stays -1 until then.
	/// </summary>
	protected int	m_iIdx				        = -1;
	protected int	m_iLicense			        = -1;
	protected int	m_iLevel			        = -1;
	protected int	m_iMaxLevel			        = -1;
    public bool m_bSubLineup                    = false;

    /// <summary>
    /// Indexed by the position enum cast to int, so the enum's first four values map to these
    /// labels in this order.
    /// </summary>
    protected string[] m_strPosition = new string[4] { "GK", "DF", "MF", "ST" };
	
	protected eILSPosition m_ePosition			= eILSPosition.GK;
	protected eILSCardType m_eCardType			= eILSCardType.General;

    /// <summary>
    /// Absolute time on the Time.time clock: the remaining seconds from param[57] plus
    /// ILSCardManager.m_fLastUpdateTime. CalcTraining compares it with Time.time, and 0 marks
    /// training as complete.
    /// </summary>
    public float	m_fTrainingRemainTime = 0f;
    
    protected int m_iReinforce = 0;
    /// <summary>
    /// Raw value from param[82]. IsLock treats any nonzero value as locked, but the lock sprite
    /// appears only when the value is exactly 1.
    /// </summary>
    protected int m_iLock = 0;
    
    /// <summary>
    /// Holds the last CPlayer passed to SetPlayerData. Nothing here writes param1 or param2.
    /// </summary>
    public sTemporary temp;
	
	/// <summary>
	/// Read only by Slot-mode SetPlayerData to choose the role icon, so set it with SetRollPosition
	/// before that call.
	/// </summary>
	private eILSRollPos m_myRollPos = eILSRollPos.None;

    public int GetID() { return m_iID; }
	public int GetIndex() { return m_iIdx; }
	public int GetGrade() { return m_iGrade; }
    public int GetLicense() { return m_iLicense; }
	
	public int GetLevel() { return m_iLevel; }
	/// <summary>
	/// Exact equality, so a level above the stored maximum does not count as max.
	/// </summary>
	public bool IsMaxLevel() { return (m_iLevel == m_iMaxLevel) ? true : false; }
    public int GetReinforce() { return m_iReinforce; }
    public string GetName() { return m_szItemName; }

	
	/// <summary>
	/// Reads the manager's shared list, which SwapFMT changes. GetFixedFormation instead returns
	/// the value parsed from param[14] at the last SetPlayerData.
	/// </summary>
	public eILSFormation GetFormation() { return ILSCardManager.m_listFMT[m_iIdx]; }
    public eILSFormation GetFixedFormation() { return m_eFormation; }
	public eILSPosition GetPosition() { return m_ePosition; }
	public eILSCardType GetCardType() { return m_eCardType; }
    public bool IsLock() { return (m_iLock == 0) ? false : true; }

    /// <summary>
    /// Formations below Reserve always count as lineup. Reserve or higher counts only when
    /// m_bSubLineup is set.
    /// </summary>
    public bool IsLineup()
    {
        if (m_eFormation >= eILSFormation.Reserve)
        {
            if (m_bSubLineup)
                return true;
            else
                return false;
        }
        else
            return true;
    }
    
    /// <summary>
    /// Resets only the ID and leaves every other field and widget as it was.
    /// </summary>
    public void Clear() { m_iID = -1; }
    public void SetForceID(int iID) { m_iID = iID; }
	
	public void SetRollPosition(eILSRollPos ePos)
	{
		m_myRollPos = ePos;
	}
	
	public eILSRollPos GetRollPosition()
	{
		return m_myRollPos;
	}

	/// <summary>
	/// The param indexes used here are fixed positions in the server record, and each number is
	/// parsed with Convert.ToInt32. The steps set the fields first, then configure each widget,
	/// skipping any optional widget that is null.
	/// </summary>
	public void SetPlayerData( eDisplayCardType eType, CPlayer player )
    {
        string[] param = player.param;
        temp.playerStruct = player;

        gameObject.name = string.Format("{0}", param[0]);
        m_iID = Convert.ToInt32( param[0] );

        m_eFormation = (eILSFormation)Convert.ToInt32( param[14] );
        m_iGrade = Convert.ToInt32( param[5] );

        m_eDisCardType = eType;
		m_ePosition = (eILSPosition)Convert.ToInt32(param[38]);

        // Example: param[57] = 30 and m_fLastUpdateTime = 100 give a target of 130 on the
        // Time.time clock.
        m_fTrainingRemainTime = (float)Convert.ToInt32(param[57]) + ILSCardManager.m_fLastUpdateTime;

        m_szItemName = ILSGlobal.GetRealPlayerCardName(param[7], Convert.ToInt32(param[3]));
        m_iLicense = Convert.ToInt32(param[3]);
		m_eCardType = (eILSCardType)Convert.ToInt32(param[4]);
		m_iLevel = Convert.ToInt32( param[10] );
		m_iMaxLevel = Convert.ToInt32( param[12] );
        m_iReinforce = Convert.ToInt32(param[13]);
        m_iLock = Convert.ToInt32(player.param[82]);
        
        m_lblName.text = m_szItemName;
        if (m_sprLock != null)
            m_sprLock.gameObject.SetActive((m_iLock == 1) ? true : false);
        
		// Drops the digits from ten thousand upward. For example, license 120345 gives sprite
		// "345". A name missing from the atlas falls back to "10000".
		int iPicture = m_iLicense;
		iPicture %= 10000;
		
		if(m_sprPicture != null)
		{
			m_sprPicture.spriteName = string.Format("{0}", iPicture);
			
			if( !m_sprPicture.isValid )
				m_sprPicture.spriteName = string.Format("{0}", 10000);
		}

        if(m_sprNation != null)
        {
            // Nation flags and most position styling apply only to formations below Gacha1. The
            // nation is looked up by license in ILSDataManager.
            if (GetFixedFormation() < eILSFormation.Gacha1)
            {
                m_sprNation.gameObject.SetActive(true);
                m_sprNation.spriteName = string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetPlayer(Convert.ToInt32(param[3])).iNation);
            }
            else
            {
                m_sprNation.gameObject.SetActive(false);
            }
        }
		
	    if(eType == eDisplayCardType.Detail)
        {
            // Star children are named "0", "1" and so on, and child i is shown when i < grade, so
            // grade 3 shows children 0, 1 and 2.
            for (int i = 0; i < m_trmGrade.childCount; ++i )
            {
                m_trmGrade.Find( string.Format("{0}", i) ).gameObject.SetActive( (i < m_iGrade) ? true : false);
            }
			m_sprSkin1.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[m_iGrade-1];
			m_sprSkin2.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[m_iGrade-1];
			
			// Grade 4 lights the first decoration, and grade 5 or higher lights both.
			m_trmLightDeco[0].gameObject.SetActive( (m_iGrade > 3) ? true : false);
			m_trmLightDeco[1].gameObject.SetActive( (m_iGrade > 4) ? true : false);
			
			m_sprBack.color = ILSSingleton<ILSCardManager>.inst.m_GradeBGColor[m_iGrade-1];
			
			if(m_iGrade < 6)
				m_sprBack2.gameObject.SetActive( false );
			else
				m_sprBack2.gameObject.SetActive( true  );
        }
        else
        {
            if(m_lblGrade != null)
            {
				m_lblGrade.text = string.Empty;
                // Builds one star per grade, so grade 3 shows "★★★". Grade 0 or less leaves the
                // label empty.
                for (int i = 0; i < m_iGrade; ++i )
                    m_lblGrade.text += "★";	
				
            }
            
    		if(m_sprState != null)
            {
                if (GetFixedFormation() < eILSFormation.Gacha1)
                {
                    m_sprState.color = ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)m_ePosition];
                }
            	else
                {
                    m_sprState.color = ILSSingleton<ILSCardManager>.inst.m_StateColor[0];
                }
            }
        }
		
		if(m_lblReinforce != null)
		{
			// Hidden at zero. With a zero value the format string is empty, so the text becomes
			// empty too.
			m_lblReinforce.gameObject.SetActive((m_iReinforce == 0) ? false : true);
			m_lblReinforce.text = string.Format((m_iReinforce == 0) ? string.Empty : "{0}", m_iReinforce);
			
			// Hero cards hide the reinforce number everywhere except Slot mode, because their mark
			// label below carries it.
			if(eType != eDisplayCardType.Slot)
			{
				if(m_eCardType == eILSCardType.Hero)
				{
					m_lblReinforce.gameObject.SetActive(false);
				}
			}
		}
		
		if(eType == eDisplayCardType.List || eType == eDisplayCardType.Detail)
		{
			if(m_lblPosition != null)
			{
				m_lblPosition.text = string.Empty;

                if (GetFixedFormation() < eILSFormation.Gacha1)
                {
                    m_lblPosition.text = m_strPosition[(int)m_ePosition];
                    m_lblPosition.color = ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)m_ePosition];
                }
			}
			
			if(m_lblLevel != null)
            {
                if (GetFixedFormation() < eILSFormation.Gacha1)
                {
                    m_lblLevel.gameObject.SetActive(true);
                    m_lblLevel.text = string.Format("[030303]Lv.[-]{0}", m_iLevel);
                }
                else
                {
                    m_lblLevel.gameObject.SetActive(false);
                }
            }
			
			if(m_sprMark != null)
			{
				bool isHero = (m_eCardType == eILSCardType.Hero) ? true : false;
				
				m_sprMark.spriteName = string.Format("iconSet_mark{0}", m_iGrade);
				m_sprMarkFront.gameObject.SetActive(isHero ? true : false);
				if(isHero)
				{
					m_sprMarkFront.spriteName = string.Format("iconSet_mark10");
					Transform lblType = m_sprMarkFront.transform.Find("lblCardType");
					if((bool)lblType)
					{
						UILabel label = lblType.gameObject.GetComponent<UILabel>();
						// Reinforce 3 gives "HERO\n'3". Zero gives only "HERO" and a line break.
						label.text = string.Format("HERO\n{0}", (m_iReinforce == 0) ? string.Empty : string.Format("\'{0}", m_iReinforce) );
					}
				}
			}
		}
       
        if (eType == eDisplayCardType.List)
        {
			if(m_lblState != null)
            {
				m_lblState.gameObject.SetActive(true);
                m_btnTrainingComplete.gameObject.SetActive(false);

                // The tests run in order, so a formation caught by an earlier range never reaches
                // the TrainingCamp or Reserve checks.
                if (GetFixedFormation() < eILSFormation.SquadEnd)
                {
                    m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("player", "state0");
                    m_lblState.color = ILSSingleton<ILSCardManager>.inst.m_StateColor[2];
                }
                else if (GetFixedFormation() < eILSFormation.GachaEnd)
                {
                    m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("player", "state1");
                    m_lblState.color = ILSSingleton<ILSCardManager>.inst.m_StateColor[3];
                }
                else if (GetFixedFormation() == eILSFormation.TrainingCamp)
                {
                    // Exact comparison with zero. Any other stored value shows the "training"
                    // state and leaves completion to the coroutine.
                    if (m_fTrainingRemainTime == 0)
                    {
                        m_btnTrainingComplete.gameObject.SetActive(true);

                        m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("player", "trainingcomplete");
                        m_lblState.color = ILSSingleton<ILSCardManager>.inst.m_StateColor[4];
                    }
                    else
                    {
                        m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("player", "training");
                        m_lblState.color = ILSSingleton<ILSCardManager>.inst.m_StateColor[5];

                        // The coroutine is started only on an active GameObject, because Unity
                        // cannot run coroutines on inactive objects.
                        if (gameObject.active == true)
                        {
                            StartCoroutine(CalcTraining());
                        }
                    }
                }
                else if (GetFixedFormation() == eILSFormation.Reserve)
                {
                    // A reserve card marked as a sub-lineup shows the same "state1" text as gacha
                    // formations, but in a different colour.
                    if (m_bSubLineup)
                    {
                        m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("player", "state1");
                        m_lblState.color = ILSSingleton<ILSCardManager>.inst.m_StateColor[8];

                    }
                    else
                    {
                        m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("player", "state2");
                        m_lblState.color = ILSSingleton<ILSCardManager>.inst.m_StateColor[0];
                    }
                }
                else
                {
                    m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("player", "state3");
                    m_lblState.color = ILSSingleton<ILSCardManager>.inst.m_StateColor[0];
                }
            }
        }
        else if (eType == eDisplayCardType.Slot)
        {
			if(m_sprCaptine != null)
			{
				// Captain, Striker and PlayMaker each get their own icon. Any other role hides the
				// sprite.
				if(m_myRollPos == eILSRollPos.Captain)
				{
					m_sprCaptine.gameObject.SetActive(true);
					m_sprCaptine.spriteName = "iconSet_roll_Captine";
				}
				else if(m_myRollPos == eILSRollPos.Striker)
				{
					m_sprCaptine.gameObject.SetActive(true);
					m_sprCaptine.spriteName = "iconSet_roll_Striker";
				}
				else if(m_myRollPos == eILSRollPos.PlayMaker)
				{
					m_sprCaptine.gameObject.SetActive(true);
					m_sprCaptine.spriteName = "iconSet_roll_Playmaker";
				}
				else
				{
					m_sprCaptine.gameObject.SetActive(false);
				}
			}
			
				
			if(m_lblLevel != null)
			{
                if (GetFixedFormation() < eILSFormation.Gacha1)
                {
                    m_lblLevel.gameObject.SetActive(true);
                    m_lblLevel.text = string.Format("{0}", m_iLevel);
                }
                else
                {
                    m_lblLevel.gameObject.SetActive(false);
                }
			}
			
			
			// In Slot mode the "Hero" child object is shown only for hero cards, and its colour
			// tween starts from the grade colour.
			bool isHero = (m_eCardType == eILSCardType.Hero) ? true : false;

			Transform sprBG = transform.Find("Hero");
			if((bool)sprBG)
			{
				sprBG.gameObject.SetActive(isHero);
				if(isHero)
				{
					TweenColor tc = sprBG.Find("sprBG").GetComponent<TweenColor>();
					tc.from = ILSSingleton<ILSCardManager>.inst.m_GradeColor[m_iGrade-1];
				}
			}
        }

        if(m_sprUniform != null)
        {


            // This hide is overwritten by the formation test below, which sets the final
            // visibility in every display type.
            if (eType != eDisplayCardType.Detail)
            {
                m_sprUniform.gameObject.SetActive(false);

                if (m_sprUniformCover != null)
                {
                    m_sprUniformCover.gameObject.SetActive(false);
                }
            }

            if(GetFixedFormation() < eILSFormation.Gacha1)
            {
                m_sprUniform.gameObject.SetActive(true);
                if (m_sprUniformCover != null)
                {
                    m_sprUniformCover.gameObject.SetActive(true);
                }
                m_sprUniform.color = ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)m_ePosition];

                if (m_sprUniformCover != null)
                {
                    m_sprUniformCover.color = ILSSingleton<ILSCardManager>.inst.m_PositionColor[(int)m_ePosition];
                }
            }
            else
            {
                m_sprUniform.gameObject.SetActive(false);
                if (m_sprUniformCover != null)
                {
                    m_sprUniformCover.gameObject.SetActive(false);
                }
            }
        }
        
        // The detail button stays hidden until Focus(true) shows it.
        if(m_btnDetail != null)
        {
            m_btnDetail.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// NGUI message handler invoked by name. It asks the server to finish training for this card's
    /// ID and flags the card manager that a property changed.
    /// </summary>
    void OnClickTrainingComplete()
    {
        ILSSingleton<ILSWebServer>.inst.RequestWebServerTrainingCampComplete(m_iID);

        ILSCardManager.bChangedJustProperty = true;
    }

    /// <summary>
    /// An out-of-range index returns silently, so the card keeps whatever data it showed before.
    /// </summary>
    public void CopyPlayerData(eDisplayCardType eType, int srcIndx)
    {
        if (srcIndx < 0 || ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer.Length <= srcIndx)
        {
            return;
        }
        CPlayer player = ILSSingleton<ILSClubManager>.inst.m_cMyPlayerList.cPlayer[srcIndx];
        SetPlayerData(eType, player);
    }

    /// <summary>
    /// Loads the player from the club list at listIndex, and remembers that index for formation
    /// lookups.
    /// </summary>
    public void SetPlayerData( eDisplayCardType eType, int listIndex, GameObject panelRoot, ILSCtrl checkRoot = null)
	{
		m_iIdx = listIndex;
        CopyPlayerData( eType, m_iIdx );
        _SetRoot(panelRoot, checkRoot);
	}
    /// <summary>
    /// Stores listIndex but shows the supplied player, so the index and the record can come from
    /// different sources.
    /// </summary>
    public void SetPlayerData(eDisplayCardType eType, CPlayer cPlayer, int listIndex, GameObject panelRoot, ILSCtrl checkRoot = null)
    {
        m_iIdx = listIndex;
        SetPlayerData(eType, cPlayer);
        _SetRoot(panelRoot, checkRoot);
    }
    /// <summary>
    /// Leaves m_iIdx unchanged, so the checkbox ID and GetFormation use whatever index was set
    /// earlier.
    /// </summary>
    public void SetPlayerData(eDisplayCardType eType, CPlayer cPlayer, GameObject panelRoot, ILSCtrl checkRoot = null)
    {
        SetPlayerData(eType, cPlayer);
        _SetRoot(panelRoot, checkRoot);
    }
    /// <summary>
    /// Works only when both the card's checkbox and checkRoot exist. The checkbox is linked to the
    /// ILSCheckbox on the grid root of either an ILSCtrlList or an ILSCtrlField, and a list is
    /// checked first.
    /// </summary>
    void _SetRoot( GameObject panelRoot, ILSCtrl checkRoot = null)
    {
        ILSCheckboxOption check = gameObject.GetComponent<ILSCheckboxOption>();
        if (check != null && checkRoot != null)
        {
            check.m_iID = m_iIdx;
            if (checkRoot.gameObject.GetComponent<ILSCtrlList>() != null)
            {
                ILSCtrlList list = checkRoot.gameObject.GetComponent<ILSCtrlList>();
                if (list)
                {
                    check.m_listRoot = list.GetGridRoot().gameObject.GetComponent<ILSCheckbox>();
                }

            }
            else if (checkRoot.gameObject.GetComponent<ILSCtrlField>() != null)
            {
                ILSCtrlField field = checkRoot.gameObject.GetComponent<ILSCtrlField>();
                if (field)
                {
                    check.m_listRoot = field.GetGridRoot().gameObject.GetComponent<ILSCheckbox>();
                }
            }
        }

        // The button target is set here and again inside SetButtonTarget, which also retargets the
        // detail button.
        UIButtonMessage button = gameObject.GetComponent<UIButtonMessage>();
        if (button)
        {
            button.target = panelRoot;
        }
        SetButtonTarget(panelRoot);
        // Resets the transform so the card sits at its parent's origin at unit scale.
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Polls once per frame while the card is still in the training camp. When Time.time passes the
    /// stored target, it zeroes the time, shows the completion text and button, and ends. If the
    /// formation changes first, it ends without updating anything. Example: target 130 at Time.time
    /// 131 gives remain = max(0, -1) = 0.
    /// </summary>
    IEnumerator CalcTraining()
    {
        float remain = 0f;
        while (m_eFormation == eILSFormation.TrainingCamp && m_fTrainingRemainTime > 0f)
        {
            remain = Math.Max(0f, m_fTrainingRemainTime - Time.time);
            if (remain == 0f)
            {
                m_fTrainingRemainTime = 0f;
                m_lblState.text = ILSSingleton<ILSDataManager>.inst.GetString("player", "trainingcomplete");

                m_btnTrainingComplete.gameObject.SetActive(true);
                yield break;
            }
            yield return null;
        }
        yield break;
    }



	public eDisplayCardType GetDisCardType()
	{
		return m_eDisCardType;
	}
	
	/// <summary>
	/// Points both the card's own UIButtonMessage and the detail button at the same receiver.
	/// </summary>
	public void SetButtonTarget(GameObject target)
	{
		
		UIButtonMessage button = gameObject.GetComponent<UIButtonMessage>();
		if( button )
		{
			button.target = target;	
		}
		
		if(m_btnDetail != null)
			m_btnDetail.target = target;
	}
	
	public void SetParent(Transform parent)
	{
		transform.parent = parent;
		transform.localScale = Vector3.one;
		transform.localPosition = Vector3.zero;
	}
	
	/// <summary>
	/// Exchanges the two cards' parents and resets both transforms to each new parent's origin. It
	/// then swaps their entries in the manager's formation list by index, so GetFormation follows
	/// the move.
	/// </summary>
	public void SwapParent( ILSCtrlCard card )
	{
		Transform tTemp		= transform.parent;
		Transform tOtherTemp = card.transform.parent;
		
		transform.parent		= tOtherTemp;
		card.transform.parent	= tTemp;
		
		transform.localScale		 = Vector3.one;
		transform.localPosition 	= Vector3.zero;
		
		card.transform.localScale			 = Vector3.one;
		card.transform.localPosition 	= Vector3.zero;
		
		ILSSingleton<ILSCardManager>.inst.SwapFMT(GetIndex(), card.GetIndex());
	}

    /// <summary>
    /// NGUI press handler. Only Slot cards take part in drag-and-drop: a press picks the card in
    /// the manager, and a release drops it and plays a button sound.
    /// </summary>
    void OnPress(bool pressed)
    {
        if (m_eDisCardType != eDisplayCardType.Slot)
            return;

        if (pressed == true)
        {
            ILSSingleton<ILSCardManager>.inst.PickCard(this);
            Debug.Log("Drag Start!!!!!!!!!!!!!!!!!!!!");
        }
        else
        {
            ILSSingleton<ILSCardManager>.inst.DropCard();
            ILSSingleton<ILoveSoccer.ILSAudioManager>.inst.PlayAudioClip(ILoveSoccer.eILSAudioClip.Button2, 1f, 1f);
            Debug.Log("Drag Release!!!!!!!!!!!!!!!!!!");
        }

    }

    /// <summary>
    /// Passes each drag delta to the manager. This works for Slot cards only, like OnPress.
    /// </summary>
    void OnDrag(Vector2 delta)
    {
        if (m_eDisCardType != eDisplayCardType.Slot)
            return;

        ILSSingleton<ILSCardManager>.inst.DragCard(delta);
    }
	
	/// <summary>
	/// Marks this card as the selection in the squad panel's checkbox, then runs that panel's swap.
	/// The cast throws if the Squad panel is not an ILSPanelSquad.
	/// </summary>
	void OnClickSwap()
	{
		ILSPanelSquad squad = (ILSPanelSquad)ILSSingleton<ILSPanelManager>.inst.GetPanel(eILSPanel.Squad);
		squad.m_ctrlView.m_checkbox.kSelected = gameObject;
		squad.OnClickSwap();
	}
	
	/// <summary>
	/// Turning focus off also hides the child named "sprCheckMark", which must exist whenever a
	/// detail button is assigned.
	/// </summary>
	public void Focus(bool enable)
	{
		if(m_btnDetail != null)
		{
			m_btnDetail.gameObject.SetActive(enable);
			if(!enable)
			{
				transform.Find("sprCheckMark").gameObject.SetActive(false);
			}
		}
	}
	
	public void SetChanged(bool bChanged)
	{
		if(m_sprChanged != null)
		{
			m_sprChanged.gameObject.SetActive(bChanged);
		}
	}

    /// <summary>
    /// Previews a card at another grade and reinforce level without changing the stored fields. It
    /// reuses m_iLevel and m_eCardType from the last SetPlayerData, and like Detail mode it needs a
    /// grade of at least 1.
    /// </summary>
    public void SetVirtualPlayer(int iGrade, int iReinforce, eVirtualCardType eType)
    {
        for (int i = 0; i < m_trmGrade.childCount; ++i)
        {
            m_trmGrade.Find(string.Format("{0}", i)).gameObject.SetActive((i < iGrade) ? true : false);
        }
        m_sprSkin1.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[iGrade - 1];
        m_sprSkin2.color = ILSSingleton<ILSCardManager>.inst.m_GradeColor[iGrade - 1];

        m_trmLightDeco[0].gameObject.SetActive((iGrade > 3) ? true : false);
        m_trmLightDeco[1].gameObject.SetActive((iGrade > 4) ? true : false);

        m_sprBack.color = ILSSingleton<ILSCardManager>.inst.m_GradeBGColor[iGrade - 1];

        if (iGrade < 6)
            m_sprBack2.gameObject.SetActive(false);
        else
            m_sprBack2.gameObject.SetActive(true);

        if (m_lblLevel != null)
        {
            int iLevel = m_iLevel;

            // Addup caps the level at ten per grade, so grade 3 with level 45 shows 30.
            if (eType == eVirtualCardType.Addup)
            {
                if (iLevel > iGrade * 10)
                    iLevel = iGrade * 10;
            }
            else if (eType == eVirtualCardType.HeroUpgrade)
            {
                if (iGrade == 5)
                    iLevel = 100 + iReinforce;
                if (iGrade == 6)
                    iLevel = 120 + iReinforce;
            }

            if (GetFixedFormation() < eILSFormation.Gacha1)
            {
                m_lblLevel.gameObject.SetActive(true);
                m_lblLevel.text = string.Format("[030303]Lv.[-]{0}", iLevel);
            }
            else
            {
                m_lblLevel.gameObject.SetActive(false);
            }
        }

        if (m_sprMark != null)
        {
            bool isHero = (m_eCardType == eILSCardType.Hero) ? true : false;

            m_sprMark.spriteName = string.Format("iconSet_mark{0}", iGrade);
            m_sprMarkFront.gameObject.SetActive(isHero ? true : false);
            if (isHero)
            {
                m_sprMarkFront.spriteName = string.Format("iconSet_mark10");
                Transform lblType = m_sprMarkFront.transform.Find("lblCardType");
                if ((bool)lblType)
                {
                    UILabel label = lblType.gameObject.GetComponent<UILabel>();
                    label.text = string.Format("HERO\n{0}", (iReinforce == 0) ? string.Empty : string.Format("\'{0}", iReinforce));
                }
            }
        }

        if (m_lblReinforce != null)
        {
            m_lblReinforce.gameObject.SetActive((iReinforce == 0) ? false : true);
            m_lblReinforce.text = string.Format((iReinforce == 0) ? string.Empty : "{0}", iReinforce);
            // Unlike SetPlayerData, hero cards hide this label in every display type.
            if (m_eCardType == eILSCardType.Hero)
            {
                m_lblReinforce.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Holds the last player record given to the card, plus two integer slots that this class never
    /// writes.
    /// </summary>
    public struct sTemporary
    {
        public CPlayer playerStruct;
        public int param1;
        public int param2;
    }
}
