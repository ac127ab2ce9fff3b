/*
 * Sends a tracking event when the object starts, then runs a coroutine that loads the scene at
 * build index 3 and waits one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AsyncLevelLoading : MonoBehaviour
{
    private AsyncOperation _async;
    void Start()
    {
        LorroFenSdkManager.Instance.CurLorroFenSdk.TrackEvent("151ftz");
        StartCoroutine(LoadScene());
    }
    IEnumerator LoadScene()
    {
        Application.LoadLevel(3);
        yield return new WaitForSeconds(1);
        
    }
}
