using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// This scripts renders the waypoint path that the AI car will follow
/// </summary>
[AddComponentMenu("CarPhys/AIScripts/AIPath")]
public class AIPath : MonoBehaviour 
{

	public Array path = new Array();
	
	
	public Color rayColor = Color.white;
	
	
	
	void OnDrawGizmos()
	{
		//sets the color of the lines and spheres that are created to visulalize the path
		Gizmos.color =  rayColor;
		
		//gets the components of the transform
		Component[] components =  transform.GetComponentsInChildren(typeof(Transform));
		
		// Rebuilt on every gizmo draw so edits in the editor show at once; the parent's own
		// transform is included.
		path = new Array();
		
		//foreach loop
		foreach (Transform component in components)
		{
			path.Add(component);
		}
		
		//cycles trough the storage 
		for (int pathIndex =0; pathIndex < path.length; pathIndex++)
		{
			Transform gameobjTo = path[pathIndex] as Transform;
			Vector3 positionTo = gameobjTo.position;
			
			//draws the lines between each point
			if (pathIndex > 0)
			{
				Transform gameobjFrom = path[pathIndex-1] as Transform;
				Vector3 positionFrom = gameobjFrom.position;
						
				Gizmos.DrawLine(positionFrom, positionTo);
				
				//draws the sphere at each point
				Gizmos.DrawWireSphere(positionTo, 0.3f);
			}
		}
	}
	
}
