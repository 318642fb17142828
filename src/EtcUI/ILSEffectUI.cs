using UnityEngine;

// a UI effect (particles, tweens under this object) that plays lifeTime seconds when shown
public class ILSEffectUI : MonoBehaviour
{
	public float lifeTime = 1f;

	// back to the state before playing: hidden
	public void ReadyEffect()
	{
		gameObject.SetActive(false);
	}

	// shown anew, so the effects under it start from the beginning
	public void PlayEffect()
	{
		gameObject.SetActive(false);
		gameObject.SetActive(true);
	}

	public void EndEffect()
	{
		gameObject.SetActive(false);
	}
}
