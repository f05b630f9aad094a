/// <summary>
/// Left or Right arrow on the car podium: a press changes Manager.VoitureActuel by one and slides
/// the podium along x with HOTween. While the tween runs canSwitch is false and the menu and car
/// sheet are hidden; the completion callback switchToSelectable reopens them and decides again
/// which arrows to show, hiding Left at the first car and Right at MaxVoiture.
/// </summary>
[System.Serializable]
public class SwithCarBt : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform podium;
    public float goPos;
    public bool canSwitch;
    public UnityEngine.GameObject Menu;
    public float cpos;
    public UnityEngine.GUITexture leftBT;
    public UnityEngine.GUITexture rightBT;
    public Manager theManager;
    /// <summary>
    /// Podium offset along x for one step, 14 units, passed to rotateTo.
    /// </summary>
    private int distanceBetween;

    public SwithCarBt() {
        this.canSwitch = true;
        this.cpos = 1;
        this.distanceBetween = 14;
    }

    public virtual void Start() {
        affichageselectifbt();
    }

    public virtual void affichageselectifbt() {
        // Update changes VoitureActuel without bounds checks, so hiding the arrow at each end is
        // what stops stepping below 1 or past MaxVoiture.
        if (theManager.VoitureActuel == 1) {
            this.leftBT.gameObject.SetActive(false);
        } else {
            this.leftBT.gameObject.SetActive(true);
        }
        if (theManager.VoitureActuel == theManager.MaxVoiture) {
            this.rightBT.gameObject.SetActive(false);
        } else {
            this.rightBT.gameObject.SetActive(true);
        }
    }

    public virtual void switchToSelectable() {
        canSwitch = true;
        affichageselectifbt();
        Menu.gameObject.SetActive(true);
        theManager.showcurrentcarsfiche();
    }

    public virtual void rotateTo(float destpos) {
        if (canSwitch) {
            theManager.hidecurrentcarsfiche();
            Menu.gameObject.SetActive(false);
            canSwitch = false;
            // The target is relative to the podium's current x: at x = 0, Left gives 14 and Right
            // gives -14, with y and z of the target set to 0.
            goPos = this.podium.transform.position.x + destpos;
            Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
            parms.OnComplete(this.switchToSelectable);
            parms.Prop("position", new UnityEngine.Vector3(goPos, 0, 0));
            parms.Ease(Holoville.HOTween.EaseType.EaseInOutCubic);
            // The 0.25 s delay plus the 0.75 s tween keep input blocked for about one second per
            // switch.
            parms.Delay(0.25f);
            Holoville.HOTween.HOTween.To(this.podium.transform, 0.75f, parms);
        }
    }

    /// <summary>
    /// Touch highlights on any phase but switches only when it begins, so a held touch moves only
    /// one car.
    /// </summary>
    public virtual void Update() {
        string buttonName;
        UnityEngine.Color color = this.guiTexture.color;
        color.a = 1;
        this.guiTexture.color = color;
        UnityEngine.Touch[] touches = UnityEngine.Input.touches;

        for (int i = 0; i < touches.Length; ++ i) {
            if (this.guiTexture.HitTest(touches[i].position)) {
                color = this.guiTexture.color;
                color.a = 0.35F;
                this.guiTexture.color = color;
                buttonName = this.name;
                // canSwitch is tested here as well as in rotateTo, so a press during a tween
                // leaves VoitureActuel unchanged.
                if (canSwitch && buttonName == "Left" && touches[i].phase == UnityEngine.TouchPhase.Began) {
                    theManager.VoitureActuel = theManager.VoitureActuel - 1;
                    rotateTo(distanceBetween);
                } else if (canSwitch && buttonName == "Right" && touches[i].phase == UnityEngine.TouchPhase.Began) {
                    theManager.VoitureActuel = theManager.VoitureActuel + 1;
                    rotateTo(-distanceBetween);
                }
            }
        }
        // The mouse acts when the button is released, unlike the touch path, which acts when a
        // touch begins.
        if (UnityEngine.Input.GetMouseButtonUp(0) && this.guiTexture.HitTest(UnityEngine.Input.mousePosition)) {
            color = this.guiTexture.color;
            color.a = 0.35F;
            this.guiTexture.color = color;
            buttonName = this.name;
            if (canSwitch && buttonName == "Left") {
                theManager.VoitureActuel = theManager.VoitureActuel - 1;
                rotateTo(distanceBetween);
            } else if (canSwitch && buttonName == "Right") {
                theManager.VoitureActuel = theManager.VoitureActuel + 1;
                rotateTo(-distanceBetween);
            }
        }
    }
}
