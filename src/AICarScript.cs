using UnityEngine;
using UnityScript.Lang;

[AddComponentMenu("CarPhys/AIScripts/AICarScript")]
public class AICarScript : MonoBehaviour 
{
	/// <summary>
	/// The center of mass.
	/// </summary>
	public Vector3 centerOfMass;
	
	/// <summary>
	/// The waypoint storage.
	/// </summary>
	public Array path;
	
	/// <summary>
	/// The gameobject containing the race path.
	/// </summary>
	public Transform pathGroup;
	
	/// <summary>
	/// The steering multiplier.
	/// </summary>
	public float maxSteer = 15.0f;
	
	/// <summary>
	/// The wheel Collider front left.
	/// </summary>
	public WheelCollider wheelFL;
	/// <summary>
	/// The wheel Collider front right.
	/// </summary>
	public WheelCollider wheelFR;
	/// <summary>
	/// The wheel Collider rear left.
	/// </summary>
	public WheelCollider wheelRL;
	/// <summary>
	/// The wheel Collider rear right.
	/// </summary>
	public WheelCollider wheelRR;
	
	/// <summary>
	/// The current path object number.
	/// 
	/// The car will cycle through the waypoints and keep getting the next
	/// waypoint number. if the number is higher than the total amount 
	/// of waypoints then it resets
	/// </summary>
	public int currentPathObj;
	
	/// <summary>
	/// The distance the car is from the current waypoint coordinate.
	/// 
	/// this determines when the car starts cycling through the waypoints 
	/// </summary>
	public float distFromPath = 20;
	
	/// <summary>
	/// The motor torque.
	/// how fast the car accelerates
	/// </summary>
	public float maxTorque = 50;
	
	/// <summary>
	/// The current speed of the car.
	/// </summary>
	public float currentSpeed;
	
	/// <summary>
	/// The top speed.
	/// 
	/// when the car reaches the top speed the AI will stop accelerating to maintain that speed
	/// </summary>
	public float topSpeed = 150;
	
	/// <summary>
	/// The speed at which the car sloes down.
	/// </summary>
	public float decellarationSpeed = 10;
	
	/// <summary>
	/// The breaking mesh (make sure the mesh can switch faces).
	/// </summary>
	public Renderer breakingMesh;
	/// <summary>
	/// The off idle break light material.
	/// </summary>
	public Material idleBreakLight;
	/// <summary>
	/// The on active break light material.
	/// </summary>
	public Material activeBreakLight;
	
	/// <summary>
	/// Is the car breaking
	/// </summary>
	public bool isBreaking;
	
	/// <summary>
	/// Is the car in the breaking sector.
	/// </summary>
	public bool inSector;
	
	/// <summary>
	/// Is the AI the control of the car.
	/// false will make the car static in place but won't turn off the AI scipt
	/// </summary>
	public bool isControll = false;
	
	void Start()
	{
		// Setting a custom center of mass, usually lowered, keeps the car from rolling over in
		// turns.
		rigidbody.centerOfMass = centerOfMass;
		
		GetPath();
	}
	
	
	/// <summary>
	/// Adds waypoints to path
	/// transforms are stored in the path variable
	/// </summary>
	void GetPath()
	{
	// This includes pathGroup's own transform, so the group's position becomes waypoint 0.
	Component[] components =  pathGroup.GetComponentsInChildren(typeof(Transform));
	
	path = new Array();
		
		//foreach loop that cycles trough the path components and add them to the path variable
		foreach (Transform component in components)
		{
			path.Add(component);
		}
	
	
	}
	
	void Update()
	{
		//gets the direction of the car from the current waypoint
		GetSteer();
		if(isControll)
		{
			//Moves the car according to the direction
			Move();
		}
		BreakingEffect();
		
	}
	
	void FixedUpdate()
	{
		
	}
	
	
	/// <summary>
	/// Gets the direction of the current waypoint and steers the front wheels towards it
	/// </summary>
	void GetSteer()
	{
	// Throws if the path is empty; at least one waypoint is needed before Update runs.
	Transform myCurrentPath = path[currentPathObj] as Transform;
		//Gets the direction of the current waypoint
	Vector3 RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(myCurrentPath.position.x,myCurrentPath.position.y, myCurrentPath.position.z));
		
		//Gets the steering direction of the wheels
	float newSteer = maxSteer * (RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude);
		
		wheelFL.steerAngle = newSteer;
		wheelFR.steerAngle = newSteer;
		
		//cycles through the waypoints
		if (RelativeWaypointPosition.magnitude <= distFromPath)
		{
			
			currentPathObj++;
			
		
		}
		
		//if the waypoint is more than the number then it goes to 0
		if (currentPathObj >= path.length)
			currentPathObj = 0;
	}
	
	
	/// <summary>
	/// Accelerates or slows the car depending on its speed
	/// </summary>
	void Move ()
	{
		// Rim speed from rpm and radius; for radius 0.4 and 500 rpm this gives 6*0.4*500*60/1000 =
		// 72.
		currentSpeed = 6*wheelRL.radius*wheelRL.rpm*60/1000;
		currentSpeed = Mathf.Round(currentSpeed);
		
		//if the car is lower than the top speed AND the car is NOT in the break sector
		if (currentSpeed <= topSpeed && inSector == false)
		{
			wheelRL.motorTorque = maxTorque;
			wheelRR.motorTorque = maxTorque;
			
			wheelRL.brakeTorque = 0;
			wheelRR.brakeTorque = 0;
		}
		else
		if (inSector == false)
		{
			wheelRL.motorTorque = 0;
			wheelRR.motorTorque = 0;
			
			// The constant brake torque above top speed works as the deceleration.
			wheelRL.brakeTorque = decellarationSpeed;
			wheelRR.brakeTorque = decellarationSpeed;
		}
		else
		{
			wheelRL.motorTorque = 0;
			wheelRR.motorTorque = 0;
		}
		
	}
	/// <summary>
	/// Enables the breaking lights.
	/// the car must be in braking mode
	/// break pedal mesh must be set
	/// </summary>
	void BreakingEffect()
	{
		// Swaps the whole material, so breakingMesh must be assigned.
		if (isBreaking == true)
			breakingMesh.material = activeBreakLight;
		else
			breakingMesh.material = idleBreakLight;
	}
}
