/// <summary>
/// Confirms the car shown on the podium: a touch or click stores that car's prefab name as
/// GameManager.SelectedCar, queues SelectScene as the level to load and opens the loading scene.
/// </summary>
[System.Serializable]
public class RaceBT : UnityEngine.MonoBehaviour {
    public Manager manager;
    /// <summary>
    /// Set on the first touch that begins on the button so later touches cannot start a second
    /// load; the mouse path does not check it.
    /// </summary>
    public bool clicked;

    public RaceBT() {
    }

    public virtual void Start() {
        manager = (Manager)UnityEngine.GameObject.Find("Podium").GetComponent(typeof(Manager));
    }

    public virtual void Update() {
        UnityEngine.Color color = this.guiTexture.color;
        color.a = 1;
        this.guiTexture.color = color;
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;

        for (int i = 0; i < touches.Length; ++ i) {
            if (this.guiTexture.HitTest(touches[i].position) && touches[i].phase == UnityEngine.TouchPhase.Began && !clicked) {
                clicked = true;
                ChargeScene();
                color = this.guiTexture.color;
                color.a = 0.2F;
                this.guiTexture.color = color;
            }
        }
        // On Android the mouse check is skipped, so only touches start the load there.
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) {
            return ;
        }
        if (UnityEngine.Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            color = this.guiTexture.color;
            color.a = 0.2F;
            this.guiTexture.color = color;
            ChargeScene();
        }
    }

    public virtual void ChargeScene() {
        // VoitureActuel counts from 1, so subtracting 1 gives the zero-based index; for example
        // car 3 reads CarPrefabName[2].
        GameManager.SelectedCar = GameManager.CarPrefabName[manager.VoitureActuel - 1];
        GameManager.levelToLoad = "SelectScene";
        UnityEngine.Application.LoadLevel("loading");
    }
}
