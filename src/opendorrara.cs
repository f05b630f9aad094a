/// <summary>
/// Link button: a touch that begins on it opens a web address in the system browser and dims the
/// texture for that frame.
/// </summary>
[System.Serializable]
public class opendorrara : UnityEngine.MonoBehaviour {

    public opendorrara() {
    }

    public virtual void Start() {
    }

    public virtual void Update() {
        UnityEngine.Color color = this.guiTexture.color;
        color.a = 1;
        this.guiTexture.color = color;
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;

        // There is no mouse path here, so clicks do nothing and only touches trigger the link.
        for (int i = 0; i < touches.Length; ++ i) {
            if (this.guiTexture.HitTest(touches[i].position) && touches[i].phase == UnityEngine.TouchPhase.Began) {
                color = this.guiTexture.color;
                color.a = 0.2F;
                this.guiTexture.color = color;
                UnityEngine.Application.OpenURL("http://studio.example/");
            }
        }
    }
}
