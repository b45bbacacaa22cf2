using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Survives scene loads, counts playtime minutes and reports level results with a per-device ID.
/// </summary>
public class SendData : MonoBehaviour
{
	private string ID;
	private string LevelName;
	
	private double date;
	private string NewID;
	
	//PHP script with the PlayerID and the Level name (data))
	private string URLLevelCompleted = "http://stats.example/DRIFTData/DRIFTLevelCompleted.php?";
	private string URLLevelFailed = "http://stats.example/DRIFTData/DRIFTLevelFailed.php?";

	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
		
		StartCoroutine("CountTime");
	}

	void Start()
	{
		if(PlayerPrefs.GetString("ThisPlayerID") == string.Empty)
		{
			// First run only: an empty stored ID means none yet, so Unix time in milliseconds
			// becomes the ID.
			date = DateTime.UtcNow.Subtract(new DateTime(1970,1,1)).TotalMilliseconds;
			NewID = date.ToString();
			PlayerPrefs.SetString("ThisPlayerID", NewID);
		}
						
		// The trailing comma separates the ID from the level name in the sent value.
		ID = PlayerPrefs.GetString("ThisPlayerID") + ",";
	}
	
	private IEnumerator CountTime()
	{
		// Restarts itself each minute, adding one minute per cycle while this object lives.
		yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(60));	//Each minute
		
		PlayerPrefs.SetInt("TotalTimePlayingInMinutes", PlayerPrefs.GetInt("TotalTimePlayingInMinutes") + 1);
		StartCoroutine("CountTime");
	}
	
	public void NewLevelCompleted()
	{
		// The newline terminates the record after the level name.
		LevelName = Application.loadedLevelName + "\n";
		StartCoroutine(SendLevelCompleted(LevelName, ID));
	}
	
	/// <summary>
	/// ID and level name are appended escaped directly after PlayerID=, forming one value.
	/// </summary>
	private IEnumerator SendLevelCompleted(string information, string PlayerID)
	{	
		//The post_url merge the URL with the Player ID and the level name
		string post_url = URLLevelCompleted + "PlayerID=" + WWW.EscapeURL(PlayerID) + WWW.EscapeURL(information);
		
		//Launch the PHP script with the information
		WWW data_post = new WWW(post_url);
		
		//Needed
		yield return data_post;
	}
	
	public void NewLevelFailed()
	{
		LevelName = Application.loadedLevelName + "\n";
		StartCoroutine(SendLevelFailed(LevelName, ID));
	}
	
	/// <summary>
	/// Same request format as SendLevelCompleted, to the failure script.
	/// </summary>
	private IEnumerator SendLevelFailed(string information, string PlayerID)
	{	
		//The post_url merge the URL with the Player ID and the level name
		string post_url = URLLevelFailed + "PlayerID=" + WWW.EscapeURL(PlayerID) + WWW.EscapeURL(information);
		
		//Launch the PHP script with the information
		WWW data_post = new WWW(post_url);
		
		//Needed
		yield return data_post;
	}
}
