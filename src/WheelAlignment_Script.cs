/*
 * Each physics step, places this wheel mesh where its WheelCollider's tyre meets the ground. It
 * turns the mesh to the collider's steer angle and accumulated spin, and spawns SlipPrefab at the
 * contact point when sideways slip is large.
 */
using System;
using UnityEngine;

[Serializable]
public class WheelAlignment_Script : MonoBehaviour
{
	#region Variables
	public WheelCollider CorrespondingCollider;

	public GameObject SlipPrefab;

	private float RotationValue;
	#endregion

	#region Methods

	public virtual void FixedUpdate()
	{
		RaycastHit hitInfo;
		Vector3 position = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		// The ray runs down from the collider centre for suspension plus radius. On a hit, the
		// mesh centre sits one radius above the hit point; on a miss, it hangs at full suspension
		// extension.
		if (Physics.Raycast(position, -CorrespondingCollider.transform.up, out hitInfo, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
		{
			transform.position = hitInfo.point + CorrespondingCollider.transform.up * CorrespondingCollider.radius;
		}
		else
		{
			transform.position = position - CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance;
		}
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
		// Multiplying rpm by 6 converts revolutions per minute to degrees per second (360 / 60).
		// The angle is added after it is applied, so the mesh shows the previous step's spin.
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
		WheelHit hit;
		CorrespondingCollider.GetGroundHit(out hit);
		// One prefab is spawned per physics step while the slip stays above 2, so sustained
		// sliding leaves a trail of instances.
		if (Mathf.Abs(hit.sidewaysSlip) > 2f)
		{
			if (SlipPrefab)
			{
				Instantiate(SlipPrefab, hit.point, Quaternion.identity);
			}
		}
	}
	#endregion
}
