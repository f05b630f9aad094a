/// <summary>
/// Restarts the current race: a new touch or a left click on this button queues
/// GameManager.SelectedRace as the level to load and opens the loading scene.
/// </summary>
[System.Serializable]
public class RestartRaceBT : UnityEngine.MonoBehaviour {

    public RestartRaceBT() {
    }

    public virtual void Update() {
        // Alpha returns to full at the start of every frame, so the 0.2 press dimming lasts only
        // for the frame of the press.
        UnityEngine.Color color = this.guiTexture.color;
        color.a = 1;
        this.guiTexture.color = color;
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;

        for (int i = 0; i < touches.Length; ++ i) {
            if (this.guiTexture.HitTest(touches[i].position) && touches[i].phase == UnityEngine.TouchPhase.Began) {
                color = this.guiTexture.color;
                color.a = 0.2F;
                this.guiTexture.color = color;
                // levelToLoad is written before LoadLevel so it is already set when the loading
                // scene opens.
                GameManager.levelToLoad = GameManager.SelectedRace;
                UnityEngine.Application.LoadLevel("loading");
            }
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            color = this.guiTexture.color;
            color.a = 0.2F;
            this.guiTexture.color = color;
            GameManager.levelToLoad = GameManager.SelectedRace;
            UnityEngine.Application.LoadLevel("loading");
        }
    }
}
