using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tally of one level's pickups, cleared by Reset when a level starts. The getters hand back the
/// live lists, and a repeated name is stored again rather than ignored.
/// </summary>
public class GameResult{
	private int nutsCollected = 0;
	private string levelName = string.Empty;
	private List<string> jerrycanCollected = new List<string>();
	private List<string> starsCollected = new List<string>();

	public void Reset(string levelName){
		this.levelName = levelName;
		this.nutsCollected = 0;
		// New lists are created, so lists handed out earlier keep the previous level's names.
		this.jerrycanCollected = new List<string>();
		this.starsCollected = new List<string>();
	}

	public string GetLevelName(){
		return levelName;
	}
	public  void IncNutsCollected(){
		nutsCollected++;
	}
	public int GetNutsCollected(){
		return nutsCollected;
	}

	public void CollectJerrycan(string jerrycanName){
		jerrycanCollected.Add(jerrycanName);
	}

	public List<string> GetJerrycanCollected(){
		return jerrycanCollected;
	}

	public void CollectStar(string starName){
		starsCollected.Add(starName);
	}

	public List<string> GetStarsCollected(){
		return starsCollected;
	}
}
