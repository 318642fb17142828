/*
 * Overlay for tutorial steps, with one child object per step. All children are hidden on Awake and
 * shown one at a time through SetEnable, looked up by name. Advancing a step is debounced by a
 * timer that Update accumulates, and the skip buttons hand off to the tutorial manager. The skip
 * button is hidden while a live panel is current.
 */
using UnityEngine;

public class ILSCtrlPopupTutorial : ILSCtrl
{
	public Transform m_initCollider;
	public Transform m_btnSkip;

	float m_fUpdateTime = 0;

	void Awake()
	{
		// Every step starts hidden; SetEnable is the only place that shows one.
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (child != null)
			{
				child.gameObject.SetActive(false);
			}
		}
	}

	void OnClickExit()
	{
		m_initCollider.gameObject.SetActive(true);
		transform.gameObject.SetActive(false);
		ILSSingleton<ILSTutorialManager>.inst.Skip();
	}

	protected override void OnEnable()
	{
        
		bool bCheck = true;
		// Skip stays visible unless the current panel is Live, LivePrevious or LiveReward.
		bCheck = (ILSSingleton<ILSPanelManager>.inst.GetCurPanel() == eILSPanel.Live) ? false : bCheck;
        bCheck = (ILSSingleton<ILSPanelManager>.inst.GetCurPanel() == eILSPanel.LivePrevious) ? false : bCheck;
        bCheck = (ILSSingleton<ILSPanelManager>.inst.GetCurPanel() == eILSPanel.LiveReward) ? false : bCheck;
        

		m_btnSkip.gameObject.SetActive(bCheck);
	}

	public void OnClickAddStep()
	{	
		// Taps within 0.3 s of the last step advance, or of the object's creation, are ignored.
		// Update grows the timer, and it is reset after each advance.
		if (m_fUpdateTime < 0.3f)
		{
			return;
		}
		ILSSingleton<ILSTutorialManager>.inst.AddStep();
		m_fUpdateTime = 0;
	}

	protected override void Update()
	{
		m_fUpdateTime += Time.deltaTime;
	}

	public void OnClickSkip()
	{
		ILSSingleton<ILSTutorialManager>.inst.Skip();	
	}

	public void OnClickBaseSkip()
	{
		// Progress is read before BaseSkip, so the switch to Home depends on the state before
		// skipping.
		bool isProgress = ILSSingleton<ILSTutorialManager>.inst.IsProgress(eTutorialStage.Basic);
		ILSSingleton<ILSTutorialManager>.inst.BaseSkip();

		if (isProgress)
		{
			ILSSingleton<ILSPanelManager>.inst.SetCurPanel(eILSPanel.Home);
		}
	}

	/// <summary>
	/// Returns whether the named step counts as shown. It returns false when an inactive step
	/// belongs to another panel and is not Sub, and false for any Timeout step, which advances the
	/// tutorial once its end time has passed. If no child has that name, it returns bEnable.
	/// </summary>
	public bool SetEnable(string strName, bool bEnable)
	{
		m_initCollider.gameObject.SetActive(false);
		gameObject.SetActive(bEnable);

		Transform tf = transform.Find(strName);
        if (tf)
        {
            ILSCtrlTutorial obj = tf.gameObject.GetComponent<ILSCtrlTutorial>();
            // Only a currently inactive step is switched on or off here.
            if (obj.gameObject.active == false)
            {
                if (bEnable && obj.m_eActivePanel != ILSSingleton<ILSPanelManager>.inst.GetCurPanel() && obj.m_eType != eCtrlTutorialType.Sub)
                {
                    return false;
                }
                else
                {
                    obj.SetEnable(bEnable);
                }
            }

            if (bEnable && obj.m_eType == eCtrlTutorialType.Timeout)
            {
                if (obj.GetEndTime() > Time.time)
                {
                    return false;
                }
                ILSSingleton<ILSTutorialManager>.inst.AddStep();
                return false;
            }
        }

		return bEnable;
	}
}
