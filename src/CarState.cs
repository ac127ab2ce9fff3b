/*
 * Watches this object's height and calls GameOver on the CarToPoint component of the GAME_SETTINGS
 * object when it falls too low. The level number is read once from PlayerPrefs "ToLevel" at Start,
 * and each frame Update compares the y position with that level's threshold.
 */
using UnityEngine;

public class CarState : MonoBehaviour
{
	public int ToLevel; 



    public CarState()
    {
    }

    void Start()
    {
		ToLevel = PlayerPrefs.GetInt("ToLevel");
    }

    void Update()
    {
		// Levels outside 1 to 20 never trigger. Inside, the check repeats, so GameOver is called
		// again every frame the object stays at or below the line; level 2 with y at 230 or 229.5
		// triggers it.
		switch (ToLevel) {
		case 1:
			if(transform.position.y<=100){
				GameOver();
			}
			break;
		case 2:
			if(transform.position.y<=230){
				GameOver();
			}
			break;
		case 3:
			if(transform.position.y<=130){
				GameOver();
			}
			break;
		case 4:
			if(transform.position.y<=170){
				GameOver();
			}
			break;
		case 5:
			if(transform.position.y<=270){
				GameOver();
			}
			break;
		case 6:
			if(transform.position.y<=120){
				GameOver();
			}
			break;
		case 7:
			if(transform.position.y<=160){
				GameOver();
			}
			break;
		case 8:
			if(transform.position.y<=170){
				GameOver();
			}
			break;
		case 9:
			if(transform.position.y<=160){
				GameOver();
			}
			break;
		case 10:
			if(transform.position.y<=230){
				GameOver();
			}
			break;
		case 11:
			if(transform.position.y<=220){
				GameOver();
			}
			break;
		case 12:
			if(transform.position.y<=300){
				GameOver();
			}
			break;
		case 13:
			if(transform.position.y<=270){
				GameOver();
			}
			break;
		case 14:
			if(transform.position.y<=220){
				GameOver();
			}
			break;
		case 15:
			if(transform.position.y<=290){
				GameOver();
			}
			break;
		case 16:
			if(transform.position.y<=180){
				GameOver();
			}
			break;
		case 17:
			if(transform.position.y<=230){
				GameOver();
			}
			break;
		case 18:
			if(transform.position.y<=230){
				GameOver();
			}
			break;
		case 19:
			if(transform.position.y<=100){
				GameOver();
			}
			break;
		case 20:
			if(transform.position.y<=250){
				GameOver();
			}
			break;
		default:
			break;
		}

    }
	
    public void GameOver()
    {
		GameObject.Find ("GAME_SETTINGS").GetComponent<CarToPoint> ().GameOver ();
    }
}
