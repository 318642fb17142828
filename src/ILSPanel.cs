/*
 * Base MonoBehaviour for UI panels. Enabling a panel sets the window background color and raises
 * two one-shot flags. Each Update polls those flags so subclass OnUpdateCard and OnUpdatePanel run
 * once per request. Reading bUpdateCard or bUpdatePanel clears it, so setting either to true
 * schedules a refresh on the next frame. Static helpers turn on tab toggles by matching names like
 * "btnTab1" across all registered UIToggles.
 */
using UnityEngine;
using ILoveSoccer;


//--------------------------------------------
// 패널의 내부의 UI Object를 제어하는 베이스 클래스.
//--------------------------------------------
public class ILSPanel : MonoBehaviour
{
    protected bool m_bInit = false;                   // 초기화된 상태인가?
    protected bool m_bUpdatePanel = false;            // 패널 업데이트 수행 플래그
    protected bool m_bUpdateCard = false;             // 카드 업데이트 수행 플래그

    protected sMsgComp m_Msg;                          // 패널 변경 완료 체크용

    public ILoveSoccer.eILSBGM m_BGM = eILSBGM.NONE;
    public Color m_BgColor = Color.white;

    public bool bUpdatePanel
    {
        // Returns the flag and resets it to false, so a second read in the same frame yields
        // false.
        get { bool bTemp = m_bUpdatePanel; m_bUpdatePanel = false; return bTemp; }
        set { m_bUpdatePanel = value; }
    }

    public bool bUpdateCard
    {
        get { bool bTemp = m_bUpdateCard; m_bUpdateCard = false; return bTemp; }
        set { m_bUpdateCard = value; }
    }

    protected virtual void Awake()
    {
        // Puts m_Msg in the received state (state 0, idx -1), so IsEnable is true until Request
        // sets state 1.
        m_Msg.Recevie();
    }

    protected virtual void OnEnable()
    {
        m_bInit = true;
        bUpdateCard = true;
        bUpdatePanel = true;

        // Window의 BgSprite Color변경
        ILSSingleton<ILSCtrlManager>.inst.SetBackgroundColor(m_BgColor);
    }

    //-------------------------------------   
    protected virtual void Update()
    {
        // Card refresh runs before panel refresh within a frame, and each runs at most once per
        // raise.
        if (bUpdateCard)
            OnUpdateCard();
        if (bUpdatePanel)
            OnUpdatePanel();
    }

    protected virtual void OnUpdateCard() { }
    protected virtual void OnUpdatePanel() { }

    public virtual void EnableControl(bool bEnable) { }

    public virtual void SetList(object list) { }

    public static void InitToggle()
    {
        for(int i = 0; i < UIToggle.list.size; i++)
        {
            // No group filter here, so a "btnTab1" toggle in every group is switched on.
            if (UIToggle.list[i].gameObject.name == "btnTab1")
                UIToggle.list[i].value = true;
        }
    }

    public static void InitToggle(int nGroup)
    {
        for (int i = 0; i < UIToggle.list.size; i++)
        {
            if (UIToggle.list[i].group == nGroup)
            {
                if (UIToggle.list[i].gameObject.name == "btnTab1")
                    UIToggle.list[i].value = true;
            }
        }
    }

    public static void SetToggle(int nGroup, int nIndex)
    {
        for (int i = 0; i < UIToggle.list.size; i++)
        {
            if (UIToggle.list[i].group == nGroup)
            {
                // For example, nIndex 3 matches "btnTab3". With no match in the group, nothing
                // changes.
                if (UIToggle.list[i].gameObject.name == string.Format("btnTab{0}", nIndex))
                    UIToggle.list[i].value = true;
            }
        }
    }

    // 외부에서 Panel상태를 변경하고 변경완료 플래그를 체크 
    protected struct sMsgComp
    {
        public int state;
        public int idx;
        public void Request(int id) { state = 1; idx = id; }
        public void Recevie() { state = 0; idx = -1; }
        public bool IsEnable() { return state == 0 ? true : false; }
    }
}
