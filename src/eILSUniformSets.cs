// Index of ILSLiveManager.m_iUniformSets, as ILSPanelLivePrevious fills it
public enum eILSUniformSets
{
	MY_FIELD,
	OTHER_FIELD,
	MY_GK,
	OTHER_GK,

	/// <summary>
	/// COUNT (4) sizes the array, so new sets go before it.
	/// </summary>
	COUNT
}
