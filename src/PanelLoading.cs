/*
 * While enabled, slows time to 0.0001; on disable it restores the timeScale saved in PlayerPrefs.
 */
using UnityEngine;

public class PanelLoading : MonoBehaviour {

   
    void OnEnable () 
    {
        Debug.Log("PanelLoading açıldı");
        PlayerPrefs.SetFloat("_TimeScale", Time.timeScale);
        Time.timeScale = 0.0001f;
    }

    void OnDisable()
    {
        Debug.Log("PanelLoading kapandı");
        Time.timeScale = PlayerPrefs.GetFloat("_TimeScale");
    }

}
