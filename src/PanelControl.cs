using System.Collections;
using UnityEngine;

/// <summary>
/// Hides the in-game GUI while this panel is open. On close it restores the GUI and full, unpaused
/// audio.
/// </summary>
public class PanelControl : MonoBehaviour 
{
    public GameObject _GUI;
	public AudioClip[] ClickClips;
	
	/// <summary>
	/// Play the ClickClips and Set the In-Game GUI Active
	/// </summary>
	private void OnEnable()
	{
        _GUI.SetActive(false);
        StartCoroutine(PlayAudio());
	}

	/// <summary>
	/// Starts each clip 1.5 s before the previous one would end. Multiplying by timeScale cancels
	/// the scaling inside WaitForSeconds, so a 4 s clip waits 2.5 real seconds at any time scale.
	/// </summary>
	private IEnumerator PlayAudio()
	{
		for (int i = 0; i < ClickClips.Length; i++)
		{
			AudioSource.PlayClipAtPoint (ClickClips [i], Camera.main.transform.position);
			yield return new WaitForSeconds ((ClickClips [i].length - 1.5f) * Time.timeScale);

		}
	}

    /// <summary>
    /// Set the In-Game GUI Deactive
    /// </summary>
    private void OnDisable()
    {
        // Guarded because OnDisable also runs during scene teardown, when _GUI may already be
        // destroyed.
        if(_GUI!=null)  _GUI.SetActive(true);

        AudioListener.volume = 1; AudioListener.pause = false;
    }
}
