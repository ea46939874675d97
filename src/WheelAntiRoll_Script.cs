/*
 * Acts as an anti-roll bar for a left and right wheel pair. It compares how far each suspension is
 * extended and pushes the rigidbody down at the more extended wheel and up at the other. This
 * reduces body lean in turns.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAntiRoll_Script : MonoBehaviour
{
	public WheelCollider WheelL;

	public WheelCollider WheelR;

	public float AntiRoll = 5000;

	public virtual void FixedUpdate()
	{
		WheelHit hit;
		// A value of 1 means fully extended, which is also the value used for an airborne wheel.
		float travelL = 1f;
		float travelR = 1f;
		bool groundedL = WheelL.GetGroundHit(out hit);
		if (groundedL)
		{
			// Travel runs from 0 (fully compressed) to 1 (fully extended) and is measured from the
			// hit point's depth below the wheel, less the radius.
			travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		}
		bool groundedR = WheelR.GetGroundHit(out hit);
		if (groundedR)
		{
			travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		}
		// For example, with travel 0.8 on the left, 0.4 on the right and AntiRoll at 5000, the
		// force is 2000: the left wheel is pushed down 2000 and the right wheel up 2000.
		float antiRollForce = (travelL - travelR) * AntiRoll;
		// Force is applied only at wheels touching the ground.
		if (groundedL)
		{
			GetComponent<Rigidbody>().AddForceAtPosition(WheelL.transform.up * -antiRollForce, WheelL.transform.position);
		}
		if (groundedR)
		{
			GetComponent<Rigidbody>().AddForceAtPosition(WheelR.transform.up * antiRollForce, WheelR.transform.position);
		}
	}
}
