/*
 * Drives a car each frame from four configurable keys. The up key accelerates toward MaxSpeed plus
 * any nitro bonus, the down key reverses, and with neither key pressed Speed decays by Drag, while
 * left and right ease RotateSpeed toward -MaxRotateSpeed or +MaxRotateSpeed. Update then moves and
 * yaws the root transform, steers the front wheel meshes, offsets CarObject's yaw when turning
 * hard near top speed, and counts down nitro. OnCollisionEnter halves speed on obstacles and
 * pushes the rigidbody toward the next checkpoint, read from the GameController object that Start
 * looks up by tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerRacer : MonoBehaviour
{
	#region Variables

	public Transform CarObject;

	public Transform[] FrontWheels;

	public global::UnityScript.Lang.Array FrontWheelsRotation = new global::UnityScript.Lang.Array();

	public Transform[] BackWheels;

	public float MaxSpeed = 8;

	public float MaxReverse = -3;

	public float SpeedAcceleration = 0.01f;

	public float Speed;

	public float MaxRotateSpeed = 30;

	private float RotateSpeed;

	public float Drag = 0.095f;

	public float MaxDrift = 20;

	private float Drift;

	public Color CarColor;

	public string LeftButton = "a";

	public string RightButton = "d";

	public string UpButton = "w";

	public string DownButton = "s";

	private bool StartRace = true;

	private bool LoseControl;

	private bool FinishRace;

	private string FinishText = string.Empty;

	private bool Drifting;

	private int NextCheckPoint = 1;

	private int Laps;

	private bool NearFinishLine;

	private GameObject GameController;

	private bool NitroOn;

	private float NitroTime;

	private float NitroSpeed;

	private float NitroAcceleration;
	#endregion

	#region Monobehaviour Methods

	public virtual void Start()
	{
		GameController = GameObject.FindWithTag("GameController");
	}

	public virtual void Update()
	{
		if (!LoseControl)
		{
			if (Input.GetKey(UpButton))
			{
				// A single step can overshoot the cap by up to SpeedAcceleration +
				// NitroAcceleration.
				if (Speed < MaxSpeed + NitroSpeed)
				{
					Speed += SpeedAcceleration + NitroAcceleration;
				}
			}
			else if (Input.GetKey(DownButton))
			{
				if (Speed > MaxReverse)
				{
					// Reverse uses twice the forward acceleration, which is 0.02 per frame with
					// the defaults.
					Speed -= SpeedAcceleration * 2;
				}
			}
			else
			{
				// Drag is a per-frame multiplier, so with 0.095 a Speed of 8 becomes 0.76 after
				// one frame without input.
				Speed *= Drag;
			}
			if (Input.GetKey(RightButton))
			{
				// Each frame RotateSpeed closes 10% of the gap to +MaxRotateSpeed: from 0 with a
				// maximum of 30 it goes 3, 5.7, 8.13 and so on.
				RotateSpeed -= (RotateSpeed - MaxRotateSpeed) * 0.1f;
			}
			else if (Input.GetKey(LeftButton))
			{
				RotateSpeed -= (RotateSpeed + MaxRotateSpeed) * 0.1f;
			}
			else if (RotateSpeed != 0)
			{
				// With no steering input rotation shrinks by 20% per frame; Drifting is cleared
				// only in this branch.
				RotateSpeed *= 0.8f;
				Drifting = false;
			}
			for (int i = 0; i < FrontWheels.Length; i++)
			{
				Vector3 wheelAngles = FrontWheels[i].eulerAngles;
				// The front wheels show the body's yaw plus 30% of RotateSpeed.
				wheelAngles.y = transform.eulerAngles.y + RotateSpeed * 0.3f;
				FrontWheels[i].eulerAngles = wheelAngles;
				// Even-indexed wheels are turned a further 180 degrees, so their meshes face
				// opposite to the odd-indexed ones.
				if (i % 2 == 0)
				{
					Vector3 mirroredAngles = FrontWheels[i].eulerAngles;
					mirroredAngles.y = FrontWheels[i].eulerAngles.y - 180;
					FrontWheels[i].eulerAngles = mirroredAngles;
				}
			}
		}
		// Movement runs even when LoseControl is set, so the car coasts on its last Speed and
		// RotateSpeed.
		transform.Translate(Vector3.forward * Time.deltaTime * Speed, Space.Self);
		// Clamping Speed to [-1, 1] scales turning down at low speed and reverses it when backing
		// up; at zero speed the car does not turn.
		transform.Rotate(Vector3.up * Time.deltaTime * RotateSpeed * Mathf.Clamp(Speed, -1, 1), Space.World);
		Quaternion rotation = transform.rotation;
		// This edits a raw quaternion component, not the z Euler angle.
		rotation.z = 0;
		transform.rotation = rotation;
		// Drift builds only at 80% of MaxSpeed or more (6.4 with the defaults) with RotateSpeed
		// past 60% of its maximum (18); each such frame also multiplies Speed by Drag.
		if (Speed >= MaxSpeed * 0.8f)
		{
			if (RotateSpeed >= MaxRotateSpeed * 0.6f)
			{
				Drift -= (Drift - MaxDrift) * 0.1f;
				Speed *= Drag;
				Drifting = true;
			}
			else if (RotateSpeed <= -MaxRotateSpeed * 0.6f)
			{
				Drift -= (Drift + MaxDrift) * 0.1f;
				Speed *= Drag;
				Drifting = true;
			}
		}
		if (Drift != 0)
		{
			// Drift decays by 20% every frame, so it holds only while hard turning keeps pushing
			// it back up.
			Drift *= 0.8f;
		}
		Vector3 carAngles = CarObject.eulerAngles;
		// Only the visual CarObject gets the drift offset; the root's heading, which drives
		// Translate, is unchanged.
		carAngles.y = transform.eulerAngles.y + Drift;
		CarObject.eulerAngles = carAngles;
		if (NitroOn)
		{
			// When the timer runs out, all nitro bonuses are reset and the NitroJet emitters among
			// Hull's direct children stop emitting.
			if (NitroTime <= 0)
			{
				NitroOn = false;
				NitroTime = 0f;
				NitroSpeed = 0f;
				NitroAcceleration = 0f;
				IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform.Find("Hull").transform);
				while (enumerator.MoveNext())
				{
					Transform child = (Transform)enumerator.Current;
					if (child.name == "NitroJet")
					{
						child.particleEmitter.emit = false;
						UnityRuntimeServices.Update(enumerator, child);
					}
				}
			}
			else
			{
				NitroTime -= Time.deltaTime;
			}
		}
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.tag == "Obstacle")
		{
			Speed *= 0.5f;
			Quaternion rotation = transform.rotation;
			// The car faces the next checkpoint only to aim the push; the saved rotation is
			// restored afterwards, and the force uses the already halved Speed times 100.
			transform.LookAt(GameController.GetComponent<GameController>().CheckPoints[NextCheckPoint].position);
			GetComponent<Rigidbody>().AddForce(transform.forward * Speed * 100);
			transform.rotation = rotation;
		}
	}

	public virtual void OnCollisionExit(Collision collision)
	{
	}
	#endregion
}
