using UnityEngine;

public class Levels : MonoBehaviour {

    public int level;
	void Awake()
    {
        // Locks the button while the highest saved level is below this one. Level 1 is always
        // open, including before any save, when GetInt returns 0.
        if ((Mathf.Max(PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("MaxLevel")) < level) && (level!=1))
        {
            gameObject.GetComponentInChildren<UnityEngine.UI.Text>().text = "X";
            gameObject.GetComponent<UnityEngine.UI.Image>().color = Color.red;
            gameObject.GetComponent<UnityEngine.UI.Button>().enabled = false;
        }
    }
   /// <summary>
   /// Saves the chosen level so GameSettings reads it when the scene loads, keeping the highest
   /// one reached in MaxLevel.
   /// </summary>
   public void LoadLevel()
    {
        PlayerPrefs.SetInt("MaxLevel", Mathf.Max(PlayerPrefs.GetInt("MaxLevel"), PlayerPrefs.GetInt("Level")));
        PlayerPrefs.SetInt("Level", level);
        Application.LoadLevel("NewWorld");
    }

}
