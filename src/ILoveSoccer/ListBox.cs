/*
 * Caches the label and background of a list row in Awake. The properties forward text and alpha to
 * those cached components, and clicks are only logged.
 */
using UnityEngine;

namespace ILoveSoccer
{
    public class ILSListboxOption : MonoBehaviour
    {
        public int m_iID = 0;

        UILabel     m_lblText;
        ILSLocalLabel m_lblLocal;
        UISprite    m_sprBackground;

        public ILSLocalLabel lblLocal
        {
            get { return m_lblLocal; }
            set { m_lblLocal = value; }
        }

        public string lblText
        {
            get { return m_lblText.text; }
            set { m_lblText.text = value; }
        }

        public float fAlpha
        {
            get { return m_sprBackground.alpha; }
            set { m_sprBackground.alpha = value; }
        }

        void OnClick()
        {
            if (Input.GetKeyUp(KeyCode.Mouse0))
            {
                Debug.Log("ILSListboxOption::OnClick() > mouse left button ");
            }
            else if (Input.GetKeyUp(KeyCode.Mouse1))
            {
                Debug.Log("ILSListboxOption::OnClick() > mouse right button");
            }
        }

        public void OnEnable()
        { 
        }

        public void Awake()
        {
            // Both the text label and the local label come from the child named "lblText". A
            // missing child throws here, and the properties work only after Awake has run.
            m_lblText = transform.Find("lblText").GetComponent<UILabel>();
            m_lblLocal = transform.Find("lblText").GetComponent<ILSLocalLabel>();
            m_sprBackground = transform.Find("sprBackground").GetComponent<UISprite>();
        }
    }
}
