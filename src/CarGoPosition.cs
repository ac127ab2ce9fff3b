/*
 * Places this object 3 units above the start point of the level saved under the PlayerPrefs key
 * ToLevel.
 */
using UnityEngine;

public class CarGoPosition : MonoBehaviour {

    GameObject LevelStartPoint;
    public int ToLevel;

	void Start () {
        ToLevel = PlayerPrefs.GetInt("ToLevel");
        // For example, ToLevel 3 looks up LevelPoints/Level_3/StartPoint.
        LevelStartPoint = GameObject.Find("LevelPoints/Level_" + ToLevel + "/StartPoint");
        this.gameObject.transform.position = new Vector3(LevelStartPoint.transform.position.x, LevelStartPoint.transform.position.y + 3, LevelStartPoint.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
