/*
 * Shows the gas object and the guide overlay until the player clicks through once. OnClickGas then
 * hides both and saves the Guide flag, so later starts skip them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class GoodsConfigontent : MonoBehaviour {
    public GameObject gas;
    public GameObject GuidePlane;
    // Use this for initialization
    void Start()
    {
        // GetInt returns 0 for a missing key, so a first launch shows the guide.
        if (PlayerPrefs.GetInt("Guide") == 0)
        {
            gas.gameObject.SetActive(true);
            GuidePlane.gameObject.SetActive(true);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnClickGas()
    {
        gas.gameObject.SetActive(false);
        GuidePlane.gameObject.SetActive(false);
        PlayerPrefs.SetInt("Guide", 1);
        PlayerPrefs.Save();
       
    }
}
