/*
 * Stays alive across scene loads and shows a main-page interstitial after 30 seconds without
 * touches; any touch restarts the count.
 */
using UnityEngine;

public class CheckTouchInputShowAd : MonoBehaviour
{
    private const int CHECK_SHOW_AD_TIME = 30;
    private float _curCheckTime;
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    void Start()
    {
        _curCheckTime = 0f;
    }
    void Update()
    {
        if (Input.touchCount > 0)
        {
            _curCheckTime = 0f;
        }

        _curCheckTime += Time.deltaTime;

        if (_curCheckTime >= CHECK_SHOW_AD_TIME)
        {
            // Cleared before showing, so the next ad needs another full 30 idle seconds.
            _curCheckTime = 0f;
            LorroFenAdManager.Instance.ShowInterstitial(LorroFenSdk.PAGE_MAIN);
        }
    }
}
