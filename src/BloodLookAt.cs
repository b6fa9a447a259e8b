/*
 * Each LateUpdate, rotates the object so its back axis faces the camera, ignoring their x
 * difference.
 */
using UnityEngine;

public class BloodLookAt : MonoBehaviour
{

	public Camera lookCamera; 
	void Start () {
		
	}
	
	void LateUpdate () {
		if (lookCamera)
		{
			Vector3 posTemp = lookCamera.transform.position;
			posTemp.x = transform.position.x;
			Vector3 vDir = posTemp - transform.position;
			Quaternion quaTmp = Quaternion.identity;
			quaTmp.SetFromToRotation(Vector3.back, vDir);
			transform.rotation = quaTmp;
		}
	}
}
