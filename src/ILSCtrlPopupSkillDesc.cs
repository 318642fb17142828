/*
 * Shows one skill socket of a player and its actions. SetPopup reads the skill index, price and
 * socket level for the given slot from the player's param array. It fills the item control, name,
 * type and ability lines, then shows the popup and sets its collider. From here the user can open
 * the socket-info popup, or buy a skill reset for a fixed 10 GP. When the socket level is -1, the
 * user can instead expand the slot after a confirmation whose OK comes back through OnPopupOK.
 * OnClickExit also closes the socket-info popup, so the two are dismissed together.
 */
using UnityEngine;

public class ILSCtrlPopupSkillDesc : ILSCtrl
{
	public UILabel m_lblName;
	public UILabel m_lblType;
	public UILabel m_lblContent1;
	public UILabel m_lblContent2;
	public ILSCtrlFieldItemSkill m_ctrlItem;

	protected Transform		m_parent		= null;
	protected int			m_socketIndex	= 0;
	protected int			m_playerID		= -1;
	protected int			m_itemLicense	= 0;

	public UIButtonMessage m_btnSocketExpantion;

	/// <summary>
	/// Socket level read in SetPopup; a value of -1 makes SetPopup offer the expansion button
	/// instead of refreshing socket info.
	/// </summary>
	private int				m_iSocket		= 0;
	private int				m_iPlayerGrade	= 0;
	private int				m_iCardType		= 0;

	public void OnClickExit()
	{
		ILSCtrlPopupSocketInfo pCtrl = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSocketInfo) as ILSCtrlPopupSocketInfo;
		if( pCtrl ) { pCtrl.OnClickExit(); }
		
		transform.gameObject.SetActive(false);
		
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(gameObject);
	}
	
	private void OnClickSkillReset()
	{
		ILSCtrlPopupPriceGP pCtrl = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupPriceGP) as ILSCtrlPopupPriceGP;
		if( pCtrl )
		{
			// The string names OnClickChange, this class's handler, and the price 10 matches the
			// GP checked there and the figure shown in m_lblContent2, so all three must change
			// together.
			pCtrl.SetPopup(transform, ILSSingleton<ILSDataManager>.inst.GetString("label", "e135"), ILSSingleton<ILSDataManager>.inst.GetString("label", "skillReset"), 10, "OnClickChange");
		}
	}

	private void OnClickChange()
	{	
		if( ILSSingleton<ILSClubManager>.inst.GetGP() < 10 ) { ILSSingleton<ILSCtrlManager>.inst.ActivePopup(101, null, ePopupType.Confirm, ILSSingleton<ILSDataManager>.inst.GetPopupMessage("notEnoughGP")); }
		else { ILSSingleton<ILSWebServer>.inst.RequestWebServerChangePlayerSkill(m_playerID, m_socketIndex); }
	}

	private void OnClickSocketInfo()
	{
		ILSCtrlPopupSocketInfo pCtrl = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSocketInfo) as ILSCtrlPopupSocketInfo;
		if( pCtrl ) { pCtrl.SetSocketInfo(eILSSocketType.Skill, m_playerID, m_iPlayerGrade, m_iSocket, m_socketIndex, m_iCardType); }
	}

	public void SetPopup(Transform parent, int playerID, int type)
	{
		m_parent		= parent;
		m_playerID		= playerID;
		m_socketIndex	= type;

		CPlayer player	= ILSSingleton<ILSClubManager>.inst.GetPlayerbyPlayerID(m_playerID);

		// Each slot owns three consecutive params starting at 48, holding skill index, price and
		// socket level; for type 2 this reads params 54, 55 and 56.
		int idx			= System.Convert.ToInt32(player.param[48 + type*3]);
		int price		= System.Convert.ToInt32(player.param[49 + type*3]);

		m_iSocket		= System.Convert.ToInt32(player.param[50 + type*3]);

		m_iCardType		= System.Convert.ToInt32(player.param[4]);
		m_iPlayerGrade	= System.Convert.ToInt32(player.param[5]);

		m_ctrlItem.SetData(idx, price, m_iSocket, m_iCardType, m_iPlayerGrade);		

		sDataPlayerSkill info = ILSSingleton<ILSDataManager>.inst.GetPlayerSkill(idx);

		m_lblName.text 	= string.Format("{0}", ILSSingleton<ILSDataManager>.inst.GetString("skill", info.szName));
		// The type label key comes from the hundreds of the index, so idx 312 looks up "type3".
		m_lblType.text	= ILSSingleton<ILSDataManager>.inst.GetString("skill", string.Format("type{0}", idx/100));

		if( m_iSocket == -1 )
		{
			// The expansion button is shown only when the inventory count for 101 is nonzero.
			int cnt = ILSSingleton<ILSClubManager>.inst.GetInvenCount(101);

			if( cnt == 0 ) { m_btnSocketExpantion.gameObject.SetActive(false); }
			else { m_btnSocketExpantion.gameObject.SetActive(true); }
		}
		else
		{
			m_btnSocketExpantion.gameObject.SetActive(false);
			
			ILSCtrlPopupSocketInfo pCtrl = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupSocketInfo) as ILSCtrlPopupSocketInfo;
			// Socket info is refreshed only if that popup is already open, so calling SetPopup
			// again for this slot keeps it in step without opening it.
			if( pCtrl != null && pCtrl.gameObject.activeInHierarchy ) { pCtrl.SetSocketInfo(eILSSocketType.Skill, m_playerID, m_iPlayerGrade, m_iSocket, m_socketIndex, m_iCardType); }

			bool bBuff = ILSSingleton<ILSClubManager>.inst.IsEnableBuff(eILSBuffEventID.SocketEnhance);
			// The buff notice appears only when this popup was inactive before the call, that is
			// on opening and not when an open popup is refreshed.
			if( bBuff == true && gameObject.activeInHierarchy == false )
			{
				ILSCtrlPopupBuffDisplay pBuffCtrl = ILSSingleton<ILSCtrlManager>.inst.GetCtrl(eCtrl.PopupBuffDisplay) as ILSCtrlPopupBuffDisplay;
				pBuffCtrl.SetPopupEventBuff(eILSBuffEventID.SocketEnhance, 0.5f);
			}
		}
		
		float[] arrAbilities = new float[8];
		for (int i = 0; i < 8; ++i) { arrAbilities[i] = 0.0f; }
		// CalcSkillAbility fills the eight values from the skill, price, socket level and card
		// type; entries it leaves at zero are skipped below.
		ILSGlobal.CalcSkillAbility(ref arrAbilities, idx, price, m_iSocket, m_iCardType);

		m_lblContent1.text = string.Empty;
		int nOffset = 0;
		for (int i = 0; i < 8; ++i)
		{
			// Only nonzero abilities are listed, one per line, and nOffset puts a newline before
			// every entry but the first. Negative values keep their own minus and others get a
			// '+', so 1.5 shows "+1.5" and -0.5 shows "-0.5".
			if (arrAbilities[i] != 0.0f)
			{
				if (0 != nOffset) { m_lblContent1.text += ("\n"); }
				m_lblContent1.text += ILSSingleton<ILSDataManager>.inst.GetString("ability", i) + " " + string.Format("{0}{1:F1}", arrAbilities[i] < 0 ? string.Empty : "+", arrAbilities[i]);
				++nOffset;
			}
		}

		m_lblContent2.text = string.Format("{0:n0} GP", 10);
		
		gameObject.SetActive(true);

		ILSSingleton<ILSCtrlManager>.inst.SetCollider(gameObject);
	}

	private void OnClickSocketExpantion()
	{
		int itemCnt = ILSSingleton<ILSClubManager>.inst.GetInvenCount(101);

		ILSSingleton<ILSCtrlManager>.inst.ActivePopup(0, this.gameObject, ePopupType.Confirm, string.Format(ILSSingleton<ILSDataManager>.inst.GetPopupMessage("socketExtention"), itemCnt));
	}

	void OnPopupOK(int handle)
	{
		// Handle 0 is the value OnClickSocketExpantion passes to ActivePopup along with this
		// object; other handles do nothing here.
		if( 0 == handle) { ILSSingleton<ILSWebServer>.inst.RequestWebServerSocketExpansion(m_playerID, (int)eILSSocketType.Skill, m_socketIndex); }
	}	
}
