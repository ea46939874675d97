/*
 * Puts vinyl textures on cars: each car index has its own TextureList, and ChangeVinyl writes
 * VinylsLists[SelectedCar].textures[SelectedVinyl] into CarMats[SelectedCar].mainTexture. Indices
 * come from GetCarVales and GetVinylVales, or from PlayerPrefs "SelectedIndex" and "<car>Vinyl" in
 * OnEnable, OnDisable and SetDefault, which restore the saved vinyl.
 */
using UnityEngine;

[System.Serializable]
public class TextureList {

	public Texture[] textures;
}

[System.Serializable]
public class VinylManager : MonoBehaviour {

	/// <summary>
	/// One texture list per car, so vinyl counts may differ between cars; e.g. car 1 with vinyl 2
	/// reads VinylsLists[1].textures[2].
	/// </summary>
	public TextureList[] VinylsLists;

	public Material[] CarMats;

	public int SelectedVinyl = 0;
	public int SelectedCar = 0;

	// Use this for initialization
	public virtual void Start() {
	}
	
	 
	public virtual void GetCarVales( int myVal ){
		
		SelectedCar = myVal;
		
	}
	 
	public virtual void GetVinylVales( int myVal ){
		
		SelectedVinyl = myVal;
		
	}
	 
	public virtual void ChangeVinyl(){
		
		CarMats[SelectedCar].mainTexture = VinylsLists[SelectedCar].textures[ SelectedVinyl ];
		
	}
	 
	public virtual void OnEnable(){
		
		SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
		SelectedVinyl = PlayerPrefs.GetInt( SelectedCar.ToString() + "Vinyl" );
		CarMats[SelectedCar].mainTexture = VinylsLists[SelectedCar].textures[ SelectedVinyl ];

	}
	 
	public virtual void OnDisable(){
		
		SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
		SelectedVinyl = PlayerPrefs.GetInt( SelectedCar.ToString() + "Vinyl" );
		CarMats[SelectedCar].mainTexture = VinylsLists[SelectedCar].textures[ SelectedVinyl ];

	}

	 
	public virtual void SetDefault(){

		SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
		SelectedVinyl = PlayerPrefs.GetInt( SelectedCar.ToString() + "Vinyl" );
		CarMats[SelectedCar].mainTexture = VinylsLists[SelectedCar].textures[ SelectedVinyl ];
		
	}
	
    
    public virtual void Main() {
    }
}
