/*
 * Wraps Google Play Games through Unity's Social API. Start activates the platform and tries to
 * sign in twice: at once and again after five seconds. The UI methods and IncrementEvent act only
 * for an authenticated user; otherwise they start a sign-in and drop the request, so the player
 * must try again. Score and achievement reports skip that check and ignore the result.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class PlayServices :MonoSingleton<PlayServices>{
	bool islogin;
	string mStatus;
	[HideInInspector]
	public string Rank1;
	[HideInInspector]
	public string Rank2;
	[HideInInspector]
	public string Rank3;
	
	[SerializeField]
	private Text SCORETEXT;
    private static Action<bool> authCallback;
    private static Action<bool> reportCallback;
    private static Action<bool> loadCallback;
	void Start(){
        // Activate makes PlayGamesPlatform the active Social implementation, so it runs before the
        // Social calls below.
        PlayGamesPlatform.Activate();
        login();
        Invoke("login", 5f);

	}

    public void Awake()
    {
        Instance = this;
    }

	public void LeaderBoard_Click(string id){
		if(Social.localUser.authenticated){

			PlayGamesPlatform.Instance.ShowLeaderboardUI(id);
		}
		else{
			login ();
		}
	}
	public void ShowLeaderBoard(){

		if(Social.localUser.authenticated){
			PlayGamesPlatform.Instance.ShowLeaderboardUI();
		}
		else{
			login ();
		}
	}
    public void login()
    {
        Social.localUser.Authenticate(delegate (bool success)
        {
            if (success)
            {
                islogin = true;

            }
            else
            {
                
                Debug.Log("Login failed");
            }
        });
    }

	public void Achievement_Click(){
		if(Social.localUser.authenticated){


			Social.ShowAchievementsUI();
		}
		else{
			login ();
		}
	}
	
	public  void ScorePost(int _score, string _id){
		Social.ReportScore(_score,_id, delegate(bool success){});	
	
		
	}
	
	public void PostAchievement(string id){
		// Reporting 100% progress unlocks the achievement.
		Social.ReportProgress(id,100f,delegate(bool success){
		
																});	
		
	}
	
	
	public void RevealAchievement(string id){
		// Reporting 0% reveals a hidden achievement without adding progress.
		Social.ReportProgress(id,0f,delegate(bool success){
														
		});				
	}
	public void IncrementEvent(string _id){
		if(Social.localUser.authenticated){

			PlayGamesPlatform.Instance.Events.IncrementEvent(_id, 1);
		}
		else{
			login ();
		}
	}
public  void LoadScore(string LeaderBoardID) {

		// Scores arrive later in this callback, so Rank1 to Rank3 keep their old values until it
		// runs.
		Social.LoadScores(LeaderBoardID, scores =>
		{
			// Fills the top three formatted scores. A rank with no score shows "Loading...".
			if (scores.Length > 0)
			{

				Rank1 = scores[0].formattedValue;
				Rank2 = scores.Length > 1 ? scores[1].formattedValue : "Loading...";
				Rank3 = scores.Length > 2 ? scores[2].formattedValue : "Loading...";
			}
			else
			{
				Rank1 = "Loading...";
				Rank2 = "Loading...";
				Rank3 = "Loading...";
			}
				SCORETEXT.text = string.Empty;

		});
}
}
