/// <summary>
/// Each frame, reports as left (1 or 0) whether any touch is on this button, brightening the
/// texture while it is touched and dimming it otherwise.
/// </summary>
[System.Serializable]
public class LeftBT : UnityEngine.MonoBehaviour {
    public int left;

    public LeftBT() {
    }

    public virtual void Update() {
        // Cleared first so that left drops back to 0 on the first frame with no touch on the
        // button.
        left = 0;
        UnityEngine.Color color = this.guiTexture.color;
        color.a = 0.2F;
        this.guiTexture.color = color;
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;

        for (int i = 0; i < touches.Length; ++ i) {
            if (this.guiTexture.HitTest(touches[i].position)) {
                color = this.guiTexture.color;
                color.a = 0.75F;
                this.guiTexture.color = color;
                left = 1;
            }
        }
    }
}
