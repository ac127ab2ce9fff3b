/*
 * Maps the level index saved in PlayerPrefs under "ToLevel" to a fixed level id string. Index 0
 * gives null, 1 to 19 give their own id, and every other value falls back to the last id.
 */
using UnityEngine;

public class LorroFenUmengId
{
	//游戏开始
	public const string Level_1 = "Level_1";
	public const string Level_2 = "Level_2";
	public const string Level_3 = "Level_3";
	public const string Level_4 = "Level_4";
	public const string Level_5 = "Level_5";
	public const string Level_6 = "Level_6";
	public const string Level_7 = "Level_7";
	public const string Level_8 = "Level_8";
	public const string Level_9 = "Level_9";
	public const string Level_10 = "Level_10";
	public const string Level_11 = "Level_11";
	public const string Level_12 = "Level_12";
	public const string Level_13 = "Level_13";
	public const string Level_14 = "Level_14";
	public const string Level_15 = "Level_15";
	public const string Level_16 = "Level_16";
	public const string Level_17 = "Level_17";
	public const string Level_18 = "Level_18";
	public const string Level_19 = "Level_19";
	public const string Level_20 = "Level_20";

	/// <summary>
	/// This is worked out again from PlayerPrefs on each read, so it follows the latest saved index
	/// and keeps no state of its own.
	/// </summary>
	public static string  CurLevelId
	{

		get{

			// A missing key reads as 0, so before any index is saved this property returns null.
			int levelId = PlayerPrefs.GetInt ("ToLevel", 0);

			//from 0 ,so first level =1
			switch (levelId) {

			//ignore preview levels
			case 0:		return null;

			case 1:		return Level_1;
			case 2:		return Level_2;
			case 3:		return Level_3;
			case 4:		return Level_4;
			case 5:		return Level_5;
			case 6:		return Level_6;
			case 7:		return Level_7;
			case 8:		return Level_8;
			case 9:		return Level_9;
			case 10:		return Level_10;
			case 11:		return Level_11;
			case 12:		return Level_12;
			case 13:		return Level_13;
			case 14:		return Level_14;
			case 15:		return Level_15;
			case 16:		return Level_16;
			case 17:		return Level_17;
			case 18:		return Level_18;
			case 19:		return Level_19;
			// This catches 20 and above and also negative values: an index of 25 or of -1 both
			// return "Level_20".
			default:		return Level_20;
			}

		}

	}
}
