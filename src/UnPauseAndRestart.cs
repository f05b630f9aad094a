/// <summary>
/// Button on the pause screen that leaves pause and restarts the current race when it is touched or
/// clicked.
/// </summary>
[System.Serializable]
public class UnPauseAndRestart : UnityEngine.MonoBehaviour {
    public PauseManager pManager;
    public LevelManager levelmanager;

    public UnPauseAndRestart() {
    }

    public virtual void Start() {
        levelmanager = (LevelManager)UnityEngine.GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
    }

    public virtual void Update() {
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        UnityEngine.Color color;

        for (int i = 0; i < touches.Length; ++ i) {
            // Only a touch that begins on the button counts, so a held finger does not restart
            // again on the following frames.
            if (this.guiTexture.HitTest(touches[i].position) && touches[i].phase == UnityEngine.TouchPhase.Began) {
                color = this.guiTexture.color;
                color.a = 0.2F;
                this.guiTexture.color = color;
                unPauseAndRestart();
            }
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            color = this.guiTexture.color;
            color.a = 0.2F;
            this.guiTexture.color = color;
            unPauseAndRestart();
        }
    }

    /// <summary>
    /// UnPauseTheGame runs before the load because time scale and listener volume are global and
    /// carry over into the next scene; skipping it would start the reloaded race frozen and muted.
    /// </summary>
    public virtual void unPauseAndRestart() {
        LevelManager.gameStarted = false;
        pManager.UnPauseTheGame();
        GameManager.levelToLoad = GameManager.SelectedRace;
        UnityEngine.Application.LoadLevel("loading");
    }
}
