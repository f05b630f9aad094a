/// <summary>
/// Track button: a touch or click queues the level named after this GameObject and opens the
/// loading scene, but only while isUnlocked is true, which TrackLockAndBuy sets from the lock list.
/// </summary>
[System.Serializable]
public class SelectLevel : UnityEngine.MonoBehaviour {
    public Manager manager;
    public int track;
    public bool isUnlocked;

    public SelectLevel() {
    }

    public virtual void Start() {
    }

    public virtual void Update() {
        UnityEngine.Color color = this.guiTexture.color;
        color.a = 1;
        this.guiTexture.color = color;
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;

        for (int i = 0; i < touches.Length; ++ i) {
            if (this.guiTexture.HitTest(touches[i].position) && touches[i].phase == UnityEngine.TouchPhase.Began) {
                // The GameObject's name becomes both SelectedRace and levelToLoad, so renaming the
                // object changes which level is queued.
                ChargeScene(this.name);
                color = this.guiTexture.color;
                color.a = 0.2F;
                this.guiTexture.color = color;
            }
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            color = this.guiTexture.color;
            color.a = 0.2F;
            this.guiTexture.color = color;
            ChargeScene(this.name);
        }
    }

    public virtual void ChargeScene(string Level) {
        // A locked track ignores the press; only the texture dims.
        if (isUnlocked) {
            GameManager.SelectedRace = Level;
            GameManager.levelToLoad = GameManager.SelectedRace;
            UnityEngine.Application.LoadLevel("loading");
        }
    }
}
