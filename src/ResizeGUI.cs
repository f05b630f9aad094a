 /*
  * Fits a GUITexture to the current screen by rewriting its pixel inset from a 480×320 layout. The
  * object named "Background" is stretched to the full screen and centred. Every other object has
  * its width and position scaled by the screen-to-layout ratio, and its height set to keep the
  * original aspect.
  */
 using UnityEngine;

[System.Serializable]
public class ResizeGUI: MonoBehaviour {
   
     public int imageWidth;            // The Width of the image
     public int imageHeight;           // The Height of the image
     public int imageX; 
     public int imageY; 
     
     public void Start () {
         // With a zero scale, the pixel inset alone decides the on-screen size in pixels.
         transform.localScale = new Vector3(0, 0, 0);
         imageWidth = (int) guiTexture.pixelInset.width;
         imageHeight = (int) guiTexture.pixelInset.height;
         imageX = (int) guiTexture.pixelInset.x;
         imageY = (int) guiTexture.pixelInset.y;
         int screenWidth;
         int screenHeight;
         int newWidth;
         float newHeight;
         int newX, newY;
         Rect inset;
         if (name == "Background") {
             screenWidth = Screen.width;
             // pixelInset is a Rect struct, so each field is changed on a copy and then written
             // back.
             inset = guiTexture.pixelInset;
             inset.width = screenWidth;
             guiTexture.pixelInset = inset;

             screenHeight = Screen.height;
             inset = guiTexture.pixelInset;
             inset.height = screenHeight;
             guiTexture.pixelInset = inset;

             inset = guiTexture.pixelInset;
             // Negative half-screen offsets centre the full-screen rect on the object's position.
             inset.x = -Screen.width / 2;
             guiTexture.pixelInset = inset;

             inset = guiTexture.pixelInset;
             inset.y = -Screen.height / 2;
             guiTexture.pixelInset = inset;
         } else {
             // For example, on a 960×640 screen a 100×50 inset at (20, 30) becomes 200 wide,
             // 200*50/100 = 100 high, at x 40 and y 60. Width, x and y use integer division, which
             // truncates.
             newWidth = Screen.width * imageWidth / 480;
             inset = guiTexture.pixelInset;
             inset.width = newWidth;
             guiTexture.pixelInset = inset;

             newHeight = guiTexture.pixelInset.width * imageHeight / imageWidth;
             inset = guiTexture.pixelInset;
             inset.height = newHeight;
             guiTexture.pixelInset = inset;

             newX = Screen.width * imageX / 480;
             inset = guiTexture.pixelInset;
             inset.x = newX;
             guiTexture.pixelInset = inset;

             newY = Screen.height * imageY / 320;
             inset = guiTexture.pixelInset;
             inset.y = newY;
             guiTexture.pixelInset = inset;
         }
     }
}
