/// <summary>
/// On start, shows the player's cash and walks GameManager.TrackLock: each unlocked entry hides
/// that track's lock, buy and cost elements and unlocks its SelectLevel, and each locked one shows
/// its cost text and stays locked.
/// </summary>
[System.Serializable]
public class TrackLockAndBuy : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject[] raceBT;
    public UnityEngine.GUITexture[] raceLock;
    public UnityEngine.GUITexture[] raceBuy;
    public UnityEngine.GUIText[] raceCost;
    public UnityEngine.GUIText PlayerCASHGUIText;

    public TrackLockAndBuy() {
    }

    public virtual void Start() {
        showLocks();
    }

    public virtual void showLocks() {
        PlayerCASHGUIText.text = "Your cash :" + GameManager.PlayersCASH.ToString() + " $";
        SelectLevel level = null;
        for (int i = 0; i < GameManager.TrackLock.Length; ++i) {
            level = raceBT[i].GetComponent("SelectLevel") as SelectLevel;
            // Only the string "0" means unlocked; any other value locks the track. Every array
            // here is indexed by the same i, so each needs at least as many entries as TrackLock.
            if (GameManager.TrackLock[i] == "0") {
                this.raceLock[i].gameObject.SetActive(false);
                this.raceBuy[i].gameObject.SetActive(false);
                this.raceCost[i].gameObject.SetActive(false);
                level.isUnlocked = true;
            } else {
                raceCost[i].text = GameManager.TrackCostHuman[i];
                level.isUnlocked = false;
            }
        }
    }

    public virtual void Update() {
    }
}
