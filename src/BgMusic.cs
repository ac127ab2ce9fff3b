using UnityEngine;

public class BgMusic : MonoBehaviour {

    public AudioClip levelBackgroundMusic;
	// Use this for initialization
	void Start () {
        // Plays once without looping. The legacy audio shortcut requires an AudioSource on this
        // object.
        audio.PlayOneShot(levelBackgroundMusic);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
