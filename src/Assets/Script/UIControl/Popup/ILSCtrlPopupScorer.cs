/*
 * Lists the scorers and assisters of the live match from the Live panel's m_listScorer, using the
 * goal prefab or the assist prefab for each entry.
 */
using UnityEngine;

public class ILSCtrlPopupScorer : ILSCtrl
{
	public ILSCtrlList m_ctrlView;
	public ILSCtrlGoalPlayer m_prefabGoaler;
	public ILSCtrlGoalPlayer m_prefabAssist;
	
	
	#region
	void OnClickExit()
	{
		transform.gameObject.SetActive(false);
		
		ILSSingleton<ILSCtrlManager>.inst.ReleaseCollider(this.gameObject);
	}
	#endregion

	public void SetPopup()
	{
		gameObject.SetActive(true);
		
		ILSSingleton<ILSCtrlManager>.inst.SetCollider( this.gameObject );

		ILSPanelLive panel = (ILSPanelLive)ILSSingleton<ILSPanelManager>.inst.GetPanel( eILSPanel.Live );


		m_ctrlView.DeleteAllItem();
	
		m_ctrlView.BeginAdd();

		for ( int i = 0; i < panel.m_listScorer.Count; ++i )
		{
			GameObject gobActor = null;

			if ( panel.m_listScorer[i].m_isGoaler )
			{
				gobActor = m_ctrlView.Adding( m_prefabGoaler.gameObject );
				// Writes the entry's count into the player object before the row is filled: as
				// goals here, or as assists in the else branch.
				panel.m_listScorer[i].m_player.m_iGoals = panel.m_listScorer[i].m_count;
			}
			else
			{
				gobActor = m_ctrlView.Adding( m_prefabAssist.gameObject );
				panel.m_listScorer[i].m_player.m_iAssists = panel.m_listScorer[i].m_count;
			}
			
			ILSCtrlGoalPlayer kCtrl  = gobActor.gameObject.GetComponent<ILSCtrlGoalPlayer>(); 

			// Marked static before SetGoalPlayer fills the row.
			kCtrl.m_isStataic = true;

			kCtrl.SetGoalPlayer( panel.m_listScorer[i].m_isGoaler, panel.m_listScorer[i].m_player, panel.m_listScorer[i].m_min );
		}

		m_ctrlView.EndAdd();

		ILoveSoccer.ILSGridController.ArrangeGrid( m_ctrlView.m_grid, true );
	}

}
