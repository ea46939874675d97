using UnityEngine;

/// <summary>
/// This script rotates the wheel colliders  for AI cars
/// </summary>
[AddComponentMenu("CarPhys/AIScripts/AIWheelCollider")]
public class AIWheelCoillider : MonoBehaviour
{
	public WheelCollider myWheelCollider;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		//puts the wheel on the ground
		RaycastHit hit;
  		Vector3 wheelpos;
		
		//gets the rotation of the wheel
		transform.Rotate(myWheelCollider.rpm/60*360*Time.deltaTime,0,0);
		Vector3 angles = transform.localEulerAngles;
		// The steer angle is applied around y; subtracting z offsets the roll that the spin adds.
		angles.y = myWheelCollider.steerAngle - angles.z;
		transform.localEulerAngles = angles;
		
		//places the rotated wheels back on the ground
  		hit = new RaycastHit();
  		wheelpos = new Vector3();
		// The ray reaches radius plus suspension travel; a hit puts the wheel center one radius
		// above the ground.
		if (Physics.Raycast(myWheelCollider.transform.position, -myWheelCollider.transform.up, out hit, myWheelCollider.radius + myWheelCollider.suspensionDistance))
		{
			wheelpos = hit.point + myWheelCollider.transform.up * myWheelCollider.radius;
  		}
		else
		{
			// With no ground hit, the wheel hangs at full suspension extension.
			wheelpos = myWheelCollider.transform.position - myWheelCollider.transform.up*myWheelCollider.suspensionDistance;
  		}
		transform.position = wheelpos;
		
		
	}
}
