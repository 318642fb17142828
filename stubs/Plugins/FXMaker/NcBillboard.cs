// Stand-in for FXMaker's NcBillboard: keeps an effect turned to face its camera.
using UnityEngine;

public class NcBillboard : MonoBehaviour
{
	public Camera looatCamera;

	void Update()
	{
		if (looatCamera != null)
			transform.rotation = looatCamera.transform.rotation;
	}
}
