using System;
using UnityEngine;

[Serializable]
public class WheelAntiRoll_Script : MonoBehaviour
{
	public WheelCollider WheelL;

	public WheelCollider WheelR;

	public float AntiRoll = (float)5000;

	public virtual void FixedUpdate()
	{
		WheelHit hit = default(WheelHit);
		float num = 1f;
		float num2 = 1f;
		bool groundHit = WheelL.GetGroundHit(out hit);
		if (groundHit)
		{
			// Travel is a fraction of suspension distance, and a wheel off the ground counts as 1.
			num = (0f - WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		}
		bool groundHit2 = WheelR.GetGroundHit(out hit);
		if (groundHit2)
		{
			num2 = (0f - WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		}
		// Example: travel 0.3 left and 0.7 right with AntiRoll 5000 gives -2000, applied in
		// opposite directions to the two wheels.
		float num3 = (num - num2) * AntiRoll;
		if (groundHit)
		{
			GetComponent<Rigidbody>().AddForceAtPosition(WheelL.transform.up * (0f - num3), WheelL.transform.position);
		}
		if (groundHit2)
		{
			GetComponent<Rigidbody>().AddForceAtPosition(WheelR.transform.up * num3, WheelR.transform.position);
		}
	}
}
