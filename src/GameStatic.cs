using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static level table plus the shared GameResult: nut targets per level and the level order level0
/// to level3.
/// </summary>
public class GameStatic{
	private static Dictionary<string, int> levelsData;
	private static Dictionary<string, int> defaultlevelsData;
	public static readonly float gameDuration = 120;
	
	public static  int GetNutsTarget(string levelName){
		switch(levelName){
			case "level0":
			return 260;
			case "level1":
			return 300;
			case "level2":
			return 340;
			case "level3":
			return 400;
			default:
			// Any unknown level name gets a target of zero.
			return 0;
		}
	}
	
	public static  string GetNextLevelName(string levelName){
		switch(levelName){
			case "level0":
			return "level1";
			case "level1":
			return "level2";
			case "level2":
			return "level3";
			case "level3":
			// level3 is last, so the chain ends with null, as it does for any unknown name.
			return null;
			default:
			return null;
		}
	}

	public static readonly GameResult gameResult = new GameResult();

}
