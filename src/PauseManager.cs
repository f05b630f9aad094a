/// <summary>
/// Switches the game into and out of pause: pauseTheGame mutes audio, swaps the in-game GUI for the
/// pause screen, raises LevelManager.gamePaused and freezes time, and UnPauseTheGame reverses each
/// of these steps.
/// </summary>
[System.Serializable]
public class PauseManager : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject pauseScreen;
    public UnityEngine.Camera audioCam;
    public UnityEngine.GameObject Gui;
    public LevelManager levelmanager;

    public PauseManager() {
    }

    public virtual void Start() {
        levelmanager = (LevelManager)UnityEngine.GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
    }

    public virtual void pauseTheGame() {
        UnityEngine.AudioListener.volume = 0;
        Gui.gameObject.SetActive(false);
        pauseScreen.gameObject.SetActive(true);
        LevelManager.gamePaused = true;
        // A time scale of 0 stops scaled time, so time-driven gameplay halts until UnPauseTheGame
        // restores it to 1.
        UnityEngine.Time.timeScale = 0;
    }

    public virtual void UnPauseTheGame() {
        UnityEngine.AudioListener.volume = 1;
        Gui.gameObject.SetActive(true);
        pauseScreen.gameObject.SetActive(false);
        LevelManager.gamePaused = false;
        UnityEngine.Time.timeScale = 1;
    }
}
