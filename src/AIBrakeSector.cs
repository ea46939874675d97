using UnityEngine;

/// <summary>
/// This script turns the AI car off and on
/// If the car enters the trigger then the AI turns off and brake is applied to the wheels
/// 
/// If The car is traveling less than a determined speed then the AI wont turn off
/// 
/// when the car leaves the trigger then the script resets the car to the normal controll scheme
/// </summary>
[AddComponentMenu("CarPhys/AIScripts/AIBrakeSector")]
public class AIBrakeSector : MonoBehaviour 
{

	/// <summary>
	/// The maximum break torque that the AI will brake with.
	/// </summary>
	public float maxBreakTorque;
	
	/// <summary>
	/// The minimum car speed.
	/// </summary>
	public float minCarSpeed;

	void OnTriggerStay(Collider other)
	{
		if (other.tag == "AI")
		{
			// The trigger collider must sit under a root object that has AICarScript.
			float carSpeed = ((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).currentSpeed;
			
			// Only cars at or above minCarSpeed brake; slower cars have the brakes released so
			// they do not stall in the zone.
			if(carSpeed >= minCarSpeed)
			{
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).inSector = true;
			
			//brakes the car
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = maxBreakTorque;
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = maxBreakTorque;
			}
			else
			{
				((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).inSector = false;
				
				//releases the brakes
				((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = 0;
				((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = 0;
			}
			
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).isBreaking = carSpeed >= minCarSpeed;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		// Leaving the zone hands control back to Move and turns off the brake lights.
		if (other.tag == "AI")
		{
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).inSector = false;
			
			//releases the brakes of the car
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRR.brakeTorque = 0;
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).wheelRL.brakeTorque = 0;
			
			((AICarScript)other.transform.root.GetComponent(typeof(AICarScript))).isBreaking = false;
		}
	}

}
