/*
 * Tracks whether the car is airborne from trigger contact with objects tagged "Sol", and turns air
 * time into slow motion and points on the LevelManager. The trigger callbacks change inTheAir only
 * while the round is running, slow motion is allowed and the game is not paused. Update then
 * either counts air time or, once landed, resets the counter, hides the air-time text and restores
 * normal time.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

    [System.Serializable]
    public class RoofCollide : MonoBehaviour
    {
        #region Variables
        public LevelManager levelmanager;
        private bool Collided;
        public float Counter;
        public bool inTheAir;
        public GUIText AirTimeText;

        #endregion

       public virtual void Start ()
        {
            // Both lookups need objects named AirCounter and LevelManager to be active when Start
            // runs.
            AirTimeText = GameObject.Find("AirCounter").GetComponent(typeof(GUIText)) as GUIText;
            AirTimeText.gameObject.SetActive(false);
            levelmanager = GameObject.Find("LevelManager").GetComponent(typeof(LevelManager)) as LevelManager;
        }
        
       /// <summary>
       /// Every unpaused frame in the air past 0.05 s adds one air-time point and keeps half-speed
       /// slow motion, so points depend on frame rate.
       /// </summary>
       public virtual void Update ()
        {
            if (inTheAir)
            {
                Counter += Time.deltaTime;
                if (Counter > 0.05F && LevelManager.gamePaused != true)
                {
                    Time.timeScale = 0.5F;
                    AirTimeText.gameObject.SetActive(true);
                    levelmanager.AirTimeBonus = levelmanager.AirTimeBonus + 1;
                    AirTimeText.text = "SLOW MOTION\n" + "Air Time " + levelmanager.AirTimeBonus.ToString();
                }
                
                // Returning here keeps the landed branch from undoing slow motion while the car is
                // airborne.
                return;
            }
            
            if (LevelManager.gamePaused != true)
            {
                Counter = 0;
                AirTimeText.gameObject.SetActive(false);
                Time.timeScale = 1F;
            }
        }

       public virtual void OnTriggerStay (Collider other)
        {
            // Staying in contact keeps the flag false on the ground, and leaving the ground sets
            // it true. Because both checks require gameStarted, the flag keeps its last value once
            // the round ends.
            if (other.tag == "Sol" && LevelManager.gameStarted && LevelManager.canNotSlowMotion == false && LevelManager.gamePaused == false)
            {
                inTheAir = false;
            }
        }

       public virtual void OnTriggerExit (Collider other)
        {
            if (other.tag == "Sol" && LevelManager.gameStarted && LevelManager.canNotSlowMotion == false && LevelManager.gamePaused == false)
            {
                inTheAir = true;
            }
        }
        }
