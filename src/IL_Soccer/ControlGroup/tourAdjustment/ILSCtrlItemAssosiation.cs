/*
 * Shows one association from a CAssociationInfo and loads its emblem. SetData fills the labels
 * from fixed param slots and stores the emblem path. Update then loads it as an https URL on the
 * next frame and clears it, so each SetData loads the emblem once.
 */
using UnityEngine;
using ILoveSoccer;

public class ILSCtrlItemAssosiation : ILSCtrl {

    public UILabel m_lblName;
    public UILabel m_lblLevel;
    public UILabel m_lblDesc;
    public UILabel m_lblLeaderName;
    public UILabel m_lblFoundDate;
    public UILabel m_lblMemberCount;

    public ILSButtonMessage m_btnContact;
    public DownloadTextureEmblem m_sprPicture;

    private string emblem = string.Empty;
    public void SetData(CAssociationInfo data)
    {
        emblem = data.param[17];
        m_lblName.text = data.param[1];
        m_lblLevel.text = string.Format("[030303]Lv.[-]{0}", data.param[16]);
        m_lblDesc.text = data.param[15];
        m_lblLeaderName.text = data.param[5];
        m_lblFoundDate.text = data.param[3];
        m_lblMemberCount.text = data.param[3];

        int level = System.Convert.ToInt32(data.param[16]);
        int nLimitCount = 10;
        // A level of 0 or below keeps the default limit of 10; otherwise the level table's member
        // limit is used. For example, 7 members at a level with limit 20 shows 7/20.
        if (level > 0)
        {
            nLimitCount = ILSSingleton<ILSDataManager>.inst.GetAssociationLevel(level).iLimitMember;
        }
        m_lblMemberCount.text = string.Format("{0}/{1}", data.param[30], nLimitCount);

        // The contact button carries param[4] as its integer parameter. The inherited item name
        // takes the leader name from param[5].
        m_btnContact.parameter = System.Convert.ToInt32(data.param[4]);
        m_szItemName = data.param[5];
    }

    protected override void Update()
    {
        base.Update();
        if (emblem != string.Empty)
        {
            m_sprPicture.SetTexture(string.Format("https://{0}", emblem));
            emblem = string.Empty;
        }
    }
}
