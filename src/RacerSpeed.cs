using UnityEngine;

public class RacerSpeed : MonoBehaviour 
{

	// Use this for initialization
	public float speed;
	public UILabel SpeedLabel;
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// m/s to mph (2.237), then scaled by 1.5 for display, e.g. 20 m/s shows 67.
		speed = Mathf.FloorToInt(rigidbody.velocity.magnitude * 2.237f * 1.5f);
		SpeedLabel.text = speed.ToString();
	}
}
