/// <summary>
/// Splash step: starts the logo audio with a delay of 200 samples, waits five seconds, then loads
/// HomeGame.
/// </summary>
[System.Serializable]
public class WaitAndLoad : UnityEngine.MonoBehaviour {
    public UnityEngine.AudioSource logoAudio;

    public WaitAndLoad() {
    }

    public virtual System.Collections.IEnumerator Start() {
        logoAudio.Play(200UL);
        yield return new UnityEngine.WaitForSeconds(5F);
        UnityEngine.Application.LoadLevel("HomeGame");
    }
}
