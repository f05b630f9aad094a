using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (Camera))]
[AddComponentMenu ("Rendering/Fog Layer")] 


public class FogLayer : MonoBehaviour {


	public bool fogOrNot;

	void OnPreRender () 
	{
		// Fog is a global setting, so it is set for this camera before it renders and again after.
		RenderSettings.fog = fogOrNot;
	}

	void OnPostRender () 
	{
		RenderSettings.fog = fogOrNot;
	}
}
