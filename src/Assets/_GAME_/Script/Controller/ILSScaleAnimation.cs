using UnityEngine;

// a popup grows from m_fFromScale to its full size when it is shown
public class ILSScaleAnimation : MonoBehaviour
{
	public float m_fFromScale = 0.8f;
	public float m_fDuration = 0.15f;

	private float m_fTime = 0f;

	void OnEnable()
	{
		m_fTime = 0f;
		transform.localScale = Vector3.one * m_fFromScale;
	}

	void Update()
	{
		if (m_fTime >= m_fDuration)
		{
			return;
		}
		m_fTime += Time.deltaTime;
		float fScale = Mathf.Lerp(m_fFromScale, 1f, Mathf.Clamp01(m_fTime / m_fDuration));
		transform.localScale = Vector3.one * fScale;
	}

	// ends the animation at full size
	public void close()
	{
		m_fTime = m_fDuration;
		transform.localScale = Vector3.one;
	}
}
