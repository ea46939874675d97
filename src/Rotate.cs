using UnityEngine;

public class Rotate : MonoBehaviour {

	public Vector3 speed;
	
	// Use this for initialization
	void Start () 
	{
		// A random starting angle, so several copies do not spin in step.
		transform.Rotate(speed * Random.Range(0f,1f));	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The speed is given per second, so the rate does not depend on frame rate.
		transform.Rotate(speed*Time.deltaTime);
	}
}
