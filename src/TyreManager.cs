/*
 * Puts a tyre texture on the selected car's material: TyreTexs[SelectedTyre] goes into
 * CarMats[SelectedCar].mainTexture. Callers set both indices with GetCarVales and GetTyreVales
 * before ChangeTyre. OnEnable, OnDisable and SetDefault instead reload both from PlayerPrefs
 * ("SelectedIndex" and "<car>Tire"), restoring the saved tyre over any unsaved preview.
 */
using UnityEngine;

[System.Serializable]
public class TyreManager : MonoBehaviour {

	/// <summary>
	/// Indexed by car number, so it needs an entry for every stored SelectedIndex.
	/// </summary>
	public Material[] CarMats;

	public Texture[] TyreTexs;

	public int SelectedTyre = 0;
	public int SelectedCar = 0;
	
	public virtual void Awake() {
		
	}

	 
	public virtual void GetCarVales( int myVal ){
		
		SelectedCar = myVal;
		
	}
	 
	public virtual void GetTyreVales( int myVal ){
		
		SelectedTyre = myVal;
		
	}
	 
	public virtual void ChangeTyre(){
		
		CarMats[SelectedCar].mainTexture = TyreTexs[ SelectedTyre ];
		
	}
	 
	public virtual void OnEnable(){
		
		SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
		SelectedTyre = PlayerPrefs.GetInt( SelectedCar.ToString() + "Tire" );
		CarMats[SelectedCar].mainTexture = TyreTexs[ SelectedTyre ];

	}
	 
	public virtual void OnDisable(){
		
		SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
		SelectedTyre = PlayerPrefs.GetInt( SelectedCar.ToString() + "Tire" );
		CarMats[SelectedCar].mainTexture = TyreTexs[ SelectedTyre ];

	}

	 
	public virtual void SetDefault(){
	
		SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
		SelectedTyre = PlayerPrefs.GetInt( SelectedCar.ToString() + "Tire" );
		CarMats[SelectedCar].mainTexture = TyreTexs[ SelectedTyre ];
		
	}
	
    
    public virtual void Main() {
    }
}
