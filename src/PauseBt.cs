/// <summary>
/// Pauses the game through the linked PauseManager when a touch or a left mouse press lands on this
/// button, dimming its texture as feedback.
/// </summary>
[System.Serializable]
public class PauseBt : UnityEngine.MonoBehaviour {
    public PauseManager pManager;

    public PauseBt() {
    }

    public virtual void Start() {
    }

    public virtual void Update() {
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;
        UnityEngine.Color color;

        // Any touch phase counts here, so a held touch calls pauseGame on every frame it stays on
        // the button.
        for (int i = 0; i < touches.Length; ++ i) {
            if (this.guiTexture.HitTest(touches[i].position)) {
                color = this.guiTexture.color;
                color.a = 0.25F;
                this.guiTexture.color = color;
                pauseGame();
            }
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            color = this.guiTexture.color;
            color.a = 0.2F;
            this.guiTexture.color = color;
            pauseGame();
        }
    }

    public virtual void pauseGame() {
        pManager.pauseTheGame();
    }
}
