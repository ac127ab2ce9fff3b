/*
 * While shown, stops time and mutes audio; after 6 unscaled seconds it disables itself, restoring
 * timeScale 1 and sound. Later showings last 5 seconds.
 */
using UnityEngine;

public class PanelSplash : MonoBehaviour {

    float SplashTime = 6f;
    void OnEnable()
    {
        Time.timeScale = 0f;
        AudioListener.volume = 0f;
        AudioListener.pause = true;
    }

    void Update()
    {
        SplashTime -= Time.unscaledDeltaTime;
        if (SplashTime < 0f)
        {
            gameObject.SetActive(false);
            SplashTime = 5f;
        }
    }

    void OnDisable()
    {
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        AudioListener.pause = false;
    }
}
