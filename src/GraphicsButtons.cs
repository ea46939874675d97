using UnityEngine;

public class GraphicsButtons : MonoBehaviour {
	public float native_width = 1280; //These next lines are for making the menu scalable
        public float native_height = 800;	
	public GUIStyle BloomOnButton;
	public GUIStyle ColorOnButton;
	public GUIStyle BloomOffButton;
	public GUIStyle ColorOffButton;
	public bool bloomOn;
	public bool ColorOn;
	public Rect BloomR = new Rect(0,0,0,0);
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnGUI ()
	{
		// This is where we will resize the GUI relative to the screen
		float rx = Screen.width/native_width; 
        	float ry = Screen.height/native_height; 
        	// Scales every later GUI call from a 1280x800 layout to the real screen, e.g. on
        	// 1920x1200 both factors are 1.5.
        	GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3 (rx, ry, 1.0f)); //endof scalability stuff
	}
}
