/*
 * Runs one timed round from spawn to payout. Awake spawns the selected car prefab at a random
 * start point and resets the static flags. Start launches a once-per-second countdown, then
 * fetches and hides the end-race panel and its texts. When the countdown ends, Clock ticks the
 * round time down each second. At zero it triggers GameOver, which shows a message, waits a second
 * and calls showResults. showResults tweens the results panel in, and the tween's completion
 * starts DelayedScoreShow, which reveals the score breakdown, adds the level score to
 * GameManager.PlayersCASH and saves.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
    [RequireComponent(typeof(AudioSource))]
    public class LevelManager : MonoBehaviour
    {
        /// <summary>
        /// Round length in seconds; Clock decrements it once per second after the countdown, and
        /// the round ends when it reaches 0.
        /// </summary>
        public int time = 30;
        /// <summary>
        /// Countdown ticks before the start; with 10, decompte shows 9 down to 1 and then READY,
        /// about 9 s after Start, because the first tick fires immediately.
        /// </summary>
        public int countDownTime = 10;
        public GUIText TimerLabel;
        public GUIText Message;
        public GameObject controleGUI;
        public Camera TheCamera;
        public Transform[] StartPoint;
        public cameraController CameraManager;
        public string Vehicle = "Q7BRA";
        public UnityScript.Lang.Array VehiclesArray = new UnityScript.Lang.Array(new System.Object[] {"Mini","M3","M3Black","Cayenne"});
        public GUIText ArkPointsTEXT;
        public GUIText DriftPointsTEXT;
        public GUIText LevelScoreTEXT;
        public GUIText PackFoundedTEXT;
        public GUIText ResultsGUITEXT;
        public GUIText TotalMoneyTEXT;
        public GameObject EndRaceGUIContainer;
        public AudioSource GameMusic;
        public GameObject BlackMASK;
        public GUITexture BtGarage;
        public GUITexture BtRestart;
        public AudioSource ImpactSound;
        public AudioSource SwooshSound;

        public int PackFounded;
        public int ArkCollected;
        public int score;
        public int AirTimeBonus;
        /// <summary>
        /// These static flags are shared with other scripts such as RoofCollide, which reads
        /// gameStarted, canNotSlowMotion and gamePaused before touching air state. Awake resets
        /// most of them, since static fields keep their values across scene loads.
        /// </summary>
        public static bool gameEnded;
        public static bool gameStarted;
        public static bool canNotSlowMotion;
        public static bool gamePaused;
        private Analytics Stats;
        
        public bool GamePaused;
       void Awake () {

            // GameObject.Find returns only active objects, so the pause screen must be active in
            // the scene for this lookup to succeed before it is hidden.
            GameObject.Find("PauseScreen").SetActive(false);
            var Spawn = StartPoint[UnityEngine.Random.Range(0, StartPoint.Length)];
            var VehiclesArrayString = VehiclesArray[UnityEngine.Random.Range(0, VehiclesArray.length)] as string;
            // The prefab is loaded from Resources by the name in GameManager.SelectedCar and
            // placed at the randomly chosen StartPoint. Renaming it gives the instance the fixed
            // name "Car" instead of the prefab name plus "(Clone)".
            var Car = Instantiate(UnityEngine.Resources.Load(GameManager.SelectedCar), Spawn.position, Spawn.rotation);
            Car.name = "Car";

            TheCamera.gameObject.SetActive(true);
            TheCamera.camera.enabled = true;
            gameStarted = false;
            canNotSlowMotion = false;
            AirTimeBonus = 0;
            gamePaused = false;
        }

        void Start()
        {
            UnityEngine.Debug.Log("GameStart");
            // decompte runs immediately and then every second until it cancels itself.
            InvokeRepeating("decompte", 0, 1);
            Message.text = "12";
           
            // These lookups run before the panel is deactivated at the end of Start, because
            // GameObject.Find cannot see inactive objects.
            EndRaceGUIContainer = GameObject.Find("EndRaceGUI");
            Vector3 position = EndRaceGUIContainer.transform.position;
            // x = -4 parks the panel off to the left; showResults tweens it back to the origin.
            position.x = -4;
            EndRaceGUIContainer.transform.position = position;
            // les textes du GUI de résultats
            ArkPointsTEXT = GameObject.Find("ArkPoints").GetComponent(typeof(GUIText)) as GUIText;
            DriftPointsTEXT = GameObject.Find("DriftPoints").GetComponent(typeof(GUIText)) as GUIText;
            LevelScoreTEXT = GameObject.Find("LevelScore").GetComponent(typeof(GUIText)) as GUIText;
            PackFoundedTEXT = GameObject.Find("PackFounded").GetComponent(typeof(GUIText)) as GUIText;
            TotalMoneyTEXT = GameObject.Find("TotalMoney").GetComponent(typeof(GUIText)) as GUIText;
            
            BtGarage = GameObject.Find("GarageBT").GetComponent(typeof(GUITexture)) as GUITexture;
            BtRestart = GameObject.Find("RestartBT").GetComponent(typeof(GUITexture)) as GUITexture;
            BtGarage.gameObject.SetActive(false);
            BtRestart.gameObject.SetActive(false);
            
            
            EndRaceGUIContainer.gameObject.SetActive(false);
        }

        void Update () {
          
        }

        public virtual void decompte()
        {
            UnityEngine.Debug.Log("decompte");
            countDownTime--;
            // Once the counter reaches 0, the countdown cancels itself and starts two one-second
            // repeats. hideMessage cancels itself after its first call, so READY disappears after
            // 1 s, while Clock keeps ticking.
            if (countDownTime <= 0)
            {
                gameStarted = true;
                Message.text = "READY !";
                CancelInvoke("decompte");
                InvokeRepeating("hideMessage", 1, 1);
                InvokeRepeating("Clock", 1, 1);
            }

            else
            {
                Message.text = countDownTime.ToString();
            }
        }

        public virtual void hideMessage()
        {
            Message.gameObject.SetActive(false);
            CancelInvoke("hideMessage");
        }

        public virtual void Clock()
        {
            time--;
            TimerLabel.text = time.ToString();

            // At 0 the clock is stopped before GameOver starts. canNotSlowMotion blocks
            // RoofCollide's trigger handlers from changing air state, and timeScale is set back
            // from RoofCollide's 0.5 slow motion to 1.
            if (time <= 0)
            {
                StopClock();
                StartCoroutine(GameOver("timesup"));
                canNotSlowMotion = true;
                Time.timeScale = 1F;
            }
        }

        public virtual void cleanInvokes() => CancelInvoke("Clock");

        public virtual IEnumerator GameOver(string reason)
        {
            // Clock is cancelled here as well, so an ending for any reason also stops the timer.
            // Reasons other than "timesup" or "crash" change no message and leave gameStarted as
            // it is.
            cleanInvokes();

            controleGUI.gameObject.SetActive(false);

            
            if (reason == "timesup")
            {
                Message.gameObject.SetActive(true);
                Message.text = "TIME'S UP !";
                gameStarted = false;
            }
            
            if (reason == "crash")
            {  
                Message.gameObject.SetActive(true);
                Message.text = "CRASHED";
                gameStarted = false;
            }

            yield return new WaitForSeconds(1.0F);
            showResults();
        }

        public virtual void showResults()
        {      
            
            BlackMASK.gameObject.SetActive(true);
            GameMusic.Stop();
            EndRaceGUIContainer.gameObject.SetActive(true);
            // The panel slides from x = -4 to the origin over 0.75 s, and its OnComplete callback
            // starts the score reveal. The five text lines are hidden first so they can appear one
            // by one afterward.
            var oTweenParms = new TweenParms().Prop("position", new Vector3(0,0,0)).Ease(EaseType.EaseInOutCubic).OnComplete(this.startDelayedCoroutine);
            HOTween.To(EndRaceGUIContainer.transform, 0.75f, oTweenParms);
            ArkPointsTEXT.gameObject.SetActive(false);
            DriftPointsTEXT.gameObject.SetActive(false);

            LevelScoreTEXT.gameObject.SetActive(false);

            PackFoundedTEXT.gameObject.SetActive(false);

            TotalMoneyTEXT.gameObject.SetActive(false);

            if (Application.platform == RuntimePlatform.Android)
            {
                UnityEngine.Debug.Log("Chartboost");
            }
            // Only the log line is Android-only; the interstitial request runs on every platform.
            ChartBoostAndroid.showInterstitial(null);
        }

        public virtual void startDelayedCoroutine()
        {
            UnityEngine.Debug.Log("startDelayedCoroutine");
            // Started by name so StopCoroutine("DelayedScoreShow") can stop it.
            StartCoroutine("DelayedScoreShow");
        }

        /// <summary>
        /// Reveals one line per second, each with an impact sound. For example, a score of 500, 3
        /// arks and 40 air-time points give 500 + 300 + 400 = 1200. That total is added to
        /// GameManager.PlayersCASH before progress is saved and the play counter increments.
        /// </summary>
        public virtual IEnumerator DelayedScoreShow()
        {
            UnityEngine.Debug.Log("Dans le boucle YIELD DE MERDE");
            DriftPointsTEXT.gameObject.SetActive(true);
            DriftPointsTEXT.text = "Drift Points\n" + score;

            ImpactSound.Play();
            yield return new WaitForSeconds(1);
            ArkPointsTEXT.gameObject.SetActive(true);
            ArkPointsTEXT.text = "Ark Bonus" + "\n" + ArkCollected + " * 100 = " + ArkCollected * 100 + " $";
             ImpactSound.Play();
            yield return new WaitForSeconds(1);
            PackFoundedTEXT.gameObject.SetActive(true);
            PackFoundedTEXT.text = "Air time" + "\n" + AirTimeBonus + " * 10 = " + AirTimeBonus*10 + " $";
            ImpactSound.Play();
            yield return new WaitForSeconds(1);
            int levelScore = score + (ArkCollected * 100 + AirTimeBonus*10);
            LevelScoreTEXT.gameObject.SetActive(true);
            LevelScoreTEXT.text = "Level score" + "\n" + levelScore;
             ImpactSound.Play();
            yield return new WaitForSeconds(1);
            // Cash is added only when the reveal reaches this step; if the coroutine stops
            // earlier, nothing is added or saved.
            GameManager.PlayersCASH += levelScore;
            TotalMoneyTEXT.gameObject.SetActive(true);
            TotalMoneyTEXT.text = "Total Money" + "\n" + GameManager.PlayersCASH + " $";
            ImpactSound.Play();
            yield return new WaitForSeconds(1);
            ImpactSound.Play();
            ImpactSound.Play();
            BtGarage.gameObject.SetActive(true);
            BtRestart.gameObject.SetActive(true);
            StopCoroutine("DelayedScoreShow");
            showContinueBT();
            GameManager.saveProgress();
            GameManager.NombreDePartie++;
        }

        public virtual void showContinueBT()
        {
            UnityEngine.Debug.Log("ShowContinueBT");
        }
    
        
        public virtual void StopClock() => CancelInvoke("Clock");
    }
