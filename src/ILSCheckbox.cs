/*
 * Radio-style option group. Child ILSCheckboxOption components report clicks to OnChecked, which
 * hides the previous checkmark, shows the new one, stores the selected ID and option, and sends
 * the new ID to a target only when the selection actually changes. Init sets the selection from
 * code: it walks the child options, showing the checkmark and checking the UIToggle only on the
 * option whose ID matches. If Init runs while the object is inactive, a pending flag makes Update
 * run Init again once the object is active.
 */
using UnityEngine;

public class ILSCheckbox : MonoBehaviour {

    private bool m_bChanged = false;
    private int m_iSelected = 0;

    private ILSCheckboxOption m_kSelected;


    public ILSCheckboxOption m_kFirstOption;

    public GameObject m_kTarget;
    public string m_szOnChangeFunctionName;

    public int iSelected
    {
        set { m_iSelected = value; }
        get { return m_iSelected; }
    }

    public GameObject kSelected
    {
        // Accepts any GameObject and keeps its ILSCheckboxOption, or null if it has none. The
        // getter relies on Unity's null test, so a destroyed option reads as null.
        set { m_kSelected = null != value ? value.GetComponent<ILSCheckboxOption>() : null; }
        get { return m_kSelected ? m_kSelected.gameObject : null; }
    }

    /// <summary>
    /// Hides the current checkmark only. The stored ID and option stay, so choosing that option
    /// again is not treated as a change and fires no callback.
    /// </summary>
    public void ClearSelected()
    {
        if (null != m_kSelected && null != m_kSelected.m_trmCheckmark)
        {
            m_kSelected.m_trmCheckmark.gameObject.SetActive(false);
        }
    }

    public void Init(int a_iOption)
    {
        // Update runs only while the object is active, so the pass is repeated there once the
        // object becomes active.
        if (!gameObject.active)
            m_bChanged = true;

        m_iSelected = a_iOption;
        m_kSelected = null;

        ILSCheckboxOption[] options = GetComponentsInChildren<ILSCheckboxOption>();
        for (int i = 0; i < options.Length; i++)
        {
            ILSCheckboxOption option = options[i].GetComponent<ILSCheckboxOption>();
            if (null == option)
                continue;

            if (options[i].m_iID == a_iOption)
            {
                m_kSelected = option;
                if (null != option.m_trmCheckmark)
                {
                    option.m_trmCheckmark.gameObject.SetActive(true);
                }
                UIToggle toggle = option.transform.GetComponent<UIToggle>();
                if (null != toggle)
                {
                    toggle.isChecked = true;
                }
            }
            else
            {
                if (null != option.m_trmCheckmark)
                {
                    option.m_trmCheckmark.gameObject.SetActive(false);
                }
                UIToggle toggle = option.transform.GetComponent<UIToggle>();
                if (null != toggle)
                {
                    toggle.isChecked = false;
                }
            }
        }

        Debug.Log("m_iSelected: " + m_iSelected + " m_bChanged: " + m_bChanged + " length: " + options.Length);
    }

    public void OnChecked(int a_iID, ILSCheckboxOption a_kOption, int a_iInputType)
    {
        bool bChanged = false;
        // A change is either a different ID or a different option object; clicking the current
        // option again only re-shows its checkmark.
        if (m_iSelected != a_iID || a_kOption != m_kSelected)
            bChanged = true;

        if (bChanged)
        {
            if (null != m_kSelected && null != m_kSelected.m_trmCheckmark)
            {
                m_kSelected.m_trmCheckmark.gameObject.SetActive(false);
            }

            if (null != a_kOption && null != a_kOption.m_trmCheckmark)
            {
                a_kOption.m_trmCheckmark.gameObject.SetActive(true);
            }

            if ( false == string.IsNullOrEmpty( m_szOnChangeFunctionName ) ) {
                if ( null == m_kTarget ) {
                    // Without a target, the message goes to this object; DontRequireReceiver
                    // suppresses the error when no method matches the name.
                    m_kTarget = gameObject;
                }
                m_kTarget.SendMessage( m_szOnChangeFunctionName, a_iID, SendMessageOptions.DontRequireReceiver );
            }
        }
        else
        {
            if(null != a_kOption && null != a_kOption.m_trmCheckmark)
            {
                a_kOption.m_trmCheckmark.gameObject.SetActive( true );
            }
        }
        m_iSelected = a_iID;
        m_kSelected = a_kOption;
    }

    void OnClick()
    {
        if( Input.GetKeyUp( KeyCode.Mouse0 ) )
        {
        }
        else if (Input.GetKeyUp(KeyCode.Mouse1))
        {
        }
    }

    void OnPress(bool pressed)
    {
    }

    void OnDrag(Vector2 a_kDelta)
    {
        if (this.gameObject == kSelected.gameObject)
        {
        }
    }

    void Update()
    {
        if (m_bChanged)
        {
            m_bChanged = false;

            Init(m_iSelected);
        }
    }
}
