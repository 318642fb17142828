/*
 * Shows the normal transform's object and hides the second one on wake.
 */
using UnityEngine;

public class ILSPlatform : MonoBehaviour {

	public Transform m_trmNormal;
	public Transform m_trmKakao;

	void Awake()
	{
		m_trmNormal.gameObject.SetActive (true);
		m_trmKakao.gameObject.SetActive (false);
	}

}
