using UnityEngine;

// a localised element: registered with ILSDataManager, which updates it when the language changes
public abstract class ILSLocal : MonoBehaviour
{
	protected virtual void Awake()
	{
		ILSDataManager.AddLocalLabel(this);
	}

	public abstract void UpdateLocal();
}
