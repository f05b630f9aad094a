using UnityEngine;

[System.Serializable]
public class FontSize : MonoBehaviour {
	//vvv 	FONT HELP VARIABLES vvv
	// If you get your fonts size correct with your Old Tablet width Size, the script will automatically resize it to fit the device's screen width.
	public float _oldWidth; // Old tablet Width.
	public float _fontSize = 16; // Font size.

	public float Ratio = 20; // Ratio.
	
	public GUIText[] theText; // The GUITexts you want to adjust.
	private float ScaledSize;

	void Start () 
	{

		for (int i = 0; (i < theText.Length); i++)
		{
		
		// Autosize Text to Screen and Tablet Sizes.
			Ratio = Screen.width/_oldWidth;
			ScaledSize = _fontSize*Ratio;
			// SIZE THAT FONT!
			theText[i].fontSize = (int)ScaledSize;
		}
	}
}
