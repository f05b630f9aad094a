using UnityEngine;

[System.Serializable]
[RequireComponent (typeof (Camera))]
[AddComponentMenu ("Rendering/Fog Layer")] 


public class FogLayer : MonoBehaviour {


	public bool fogOrNot;
	private bool previousFog;

	void OnPreRender () 
	{
		// Fog is a global setting, so it is set for this camera before it renders and restored after.
		previousFog = RenderSettings.fog;
		RenderSettings.fog = fogOrNot;
	}

	void OnPostRender () 
	{
		RenderSettings.fog = previousFog;
	}
}
