/*
 * Keeps one audio object alive across scene loads and plays either of two assigned sources on
 * request; any later copy destroys itself in Awake.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {

    public static AudioController instance = null;

    public AudioSource sourceDing;
    public AudioSource sourceDong;

    void Awake() {
        if (instance == null) {
            DontDestroyOnLoad (this.gameObject);
            instance = this;
        }
        else if (instance != this)  {
            Destroy(gameObject);
        }
    }

    public void PlayDing() {
        sourceDing.Play ();
    }

	public void PlayDong(){
        sourceDong.Play();
    }
}
