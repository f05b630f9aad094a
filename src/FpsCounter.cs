using UnityEngine;

[System.Serializable]
public class FpsCounter : MonoBehaviour 
{
 public float updateInterval = 0.5f;
 private float accum = 0;
 private int frames = 0;
 private float timeleft;
 
 void  Start()
 {
     if( !guiText )
     {
         print ("FramesPerSecond needs a GUIText component!");
         enabled = false;
         return;
     }
     // Counting starts only when a GUIText is present, otherwise the component disables itself.
     timeleft = updateInterval;  
 }
 
 // Update is called once per frame
 void  Update()
 {
     timeleft -= Time.deltaTime;
     // Sums instantaneous frame rate scaled by timeScale; the display is the average over the
     // frames in one interval.
     accum += Time.timeScale/Time.deltaTime;
     ++frames;
     
     // Interval ended - update GUI text and start new interval
     if( timeleft <= 0.0 )
     {
         // display two fractional digits (f2 format)
         guiText.text = ""+(accum/frames).ToString("f2");
         // Restarts the interval from full length rather than carrying over the overshoot.
         timeleft = updateInterval;
         accum = 0.0f;
         frames = 0;
     }
 }
}
