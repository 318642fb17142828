/*
 * One selectable entry of an ILSCheckbox group. Awake hides its checkmark, so the entry starts
 * unchecked until the group shows it. A left-click release reports the ID to m_listRoot.
 */
using UnityEngine;

public class ILSCheckboxOption : MonoBehaviour {

    public ILSCheckbox m_listRoot;
    public Transform m_trmCheckmark;

    public int m_iID;

    public void TurnCheckMark( bool a_bSwitch ) {
        if ( null == m_trmCheckmark )
            return;

        m_trmCheckmark.gameObject.SetActive( a_bSwitch );
    }

    void OnClick()
    {
        if (Input.GetKeyUp(KeyCode.Mouse0))
        {
            if (m_listRoot != null)
            {
                m_listRoot.OnChecked(m_iID, this, 0);
            }
        }
        else if (Input.GetKeyUp(KeyCode.Mouse1))
        {
            Debug.Log("ILSCheckboxOption::OnClick() > mouse right button");
        }
    }
    void OnPress(bool pressed)
    {
    }

    void OnDrag(Vector2 a_kDelta)
    {
    }

    public void OnActivateCheckMark()
    {
        // Reports with input type 1, where a click reports 0; m_listRoot must be set here, because
        // this path has no null check.
        m_listRoot.OnChecked(m_iID, this, 1);
    }

    public void OnEnable()
    {
    }

    public void Awake()
    {
        if ( null != m_trmCheckmark ) {
            m_trmCheckmark.gameObject.SetActive( false );
        }
    }
}
