/*
 * Connects the game to Google Play Games through Unity's Social API: it signs the player in, opens
 * the leaderboard and achievements screens, and pushes score and achievement progress. A
 * successful sign-in from any button writes the PlayerPrefs key "authenticated" as 1, and Start
 * reads that key to sign in silently on a later launch. The three button handlers share one
 * pattern: check connectivity through Constant, show popup 23 when offline, and if the player is
 * not signed in, start sign-in and return, so a later press does the real work.
 * CheckGoogleAchievement is static and reads counters from Constant and NPCMgr, so any caller can
 * use it once sign-in has succeeded.
 */
using UnityEngine;
using AssemblyCSharp;
using EnumMgr;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class GooglePlayCtl : MonoBehaviour
{
	/// <summary>
	/// This field is static, so every instance shares one on/off state for the leaderboard and
	/// achievement buttons. GooglePlayBtn flips it and applies it to both buttons.
	/// </summary>
	public static bool isOnOff = false;
	public GameObject googlePlayBtn;
	public GameObject googleLeaderboardBtn;
	public GameObject googleAchievementBtn;

	/// <summary>
	/// These IDs are passed unchanged to ReportProgress, ReportScore and ShowLeaderboardUI. Each
	/// tier family below matches one threshold in CheckGoogleAchievement.
	/// </summary>
	static string achievement_episode_1_clear = "ACHIEVEMENT_ID_EPISODE_1_CLEAR";
	
	static string achievement_episode_2_clear = "ACHIEVEMENT_ID_EPISODE_2_CLEAR";
	
	static string achievement_episode_3_clear = "ACHIEVEMENT_ID_EPISODE_3_CLEAR";
	
	
	static string achievement_starpoint_1000 = "ACHIEVEMENT_ID_STARPOINT_1000";
	
	static string achievement_starpoint_10000 = "ACHIEVEMENT_ID_STARPOINT_10000";
	
	static string achievement_starpoint_50000 = "ACHIEVEMENT_ID_STARPOINT_50000";
	
	
	static string achievement_infantry_bonus__fresher = "ACHIEVEMENT_ID_INFANTRY_FRESHER";
	
	static string achievement_infantry_bonus__commonness = "ACHIEVEMENT_ID_INFANTRY_COMMONNESS";
	
	static string achievement_infantry_bonus__practiced = "ACHIEVEMENT_ID_INFANTRY_PRACTICED";
	
	static string achievement_infantry_bonus__expert = "ACHIEVEMENT_ID_INFANTRY_EXPERT";
	
	static string achievement_infantry_bonus__artisan = "ACHIEVEMENT_ID_INFANTRY_ARTISAN";
	
	static string achievement_infantry_bonus__master = "ACHIEVEMENT_ID_INFANTRY_MASTER";
	
	
	static string achievement_planes_destroy__fresher = "ACHIEVEMENT_ID_PLANES_FRESHER";
	
	static string achievement_planes_destroy__commonness = "ACHIEVEMENT_ID_PLANES_COMMONNESS";
	
	static string achievement_planes_destroy__practiced = "ACHIEVEMENT_ID_PLANES_PRACTICED";
	
	static string achievement_planes_destroy__expert = "ACHIEVEMENT_ID_PLANES_EXPERT";
	
	static string achievement_planes_destroy__artisan = "ACHIEVEMENT_ID_PLANES_ARTISAN";
	
	static string achievement_planes_destroy__master = "ACHIEVEMENT_ID_PLANES_MASTER";
	
	
	static string achievement_tank_destroy__fresher = "ACHIEVEMENT_ID_TANK_FRESHER";
	
	static string achievement_tank_destroy__commonness = "ACHIEVEMENT_ID_TANK_COMMONNESS";
	
	static string achievement_tank_destroy__practiced = "ACHIEVEMENT_ID_TANK_PRACTICED";
	
	static string achievement_tank_destroy__expert = "ACHIEVEMENT_ID_TANK_EXPERT";
	
	static string achievement_tank_destroy__artisan = "ACHIEVEMENT_ID_TANK_ARTISAN";
	
	static string achievement_tank_destroy__master = "ACHIEVEMENT_ID_TANK_MASTER";
	
	
	static string achievement_building_destroy__fresher = "ACHIEVEMENT_ID_BUILDING_FRESHER";
	
	static string achievement_building_destroy__commonness = "ACHIEVEMENT_ID_BUILDING_COMMONNESS";
	
	static string achievement_building_destroy__practiced = "ACHIEVEMENT_ID_BUILDING_PRACTICED";
	
	static string achievement_building_destroy__expert = "ACHIEVEMENT_ID_BUILDING_EXPERT";
	
	static string achievement_building_destroy__artisan = "ACHIEVEMENT_ID_BUILDING_ARTISAN";
	
	static string achievement_building_destroy__master = "ACHIEVEMENT_ID_BUILDING_MASTER";

	static string leaderboard_world_ranking = "LEADERBOARD_ID_WORLD_RANKING";
	void Awake()
	{	
		

	}

	// Use this for initialization
	void Start () 
	{
	                // PlayerPrefs.GetInt returns 0 for a key that was never written, so a first
	                // launch skips the silent sign-in. Only a stored 1 from an earlier successful
	                // button sign-in triggers it.
	                int loginChk = PlayerPrefs.GetInt("authenticated");
		          if(loginChk == 1 && !Social.localUser.authenticated){
			      // Both outcomes are ignored here, and the key is not changed on failure, so a
			      // failed attempt runs again on the next launch.
			      Social.localUser.Authenticate((bool success) => {

			                  if (success) {
					
				           } 
				           else 
			                {

				           }
				
			});
		}
	}
	
	public void GooglePlayBtn()
	{

		Constant.Instance.CheckConnect();

		if(Constant.Instance.isConnect)
		{

			if (!Social.localUser.authenticated) {
		

				// Sign-in is asynchronous, so this press only starts it and returns; the buttons
				// are not toggled until a later press once authenticated. On success the key is
				// saved at once so that Start can sign in silently next time.
				Social.localUser.Authenticate((bool success) => {
					
					if (success) {
						
						PlayerPrefs.SetInt("authenticated",1);
						PlayerPrefs.Save();
						
					} 
					else 
					{
						
					}
					
				});
				return;
				
			}

			// Example: isOnOff goes from false to true and both buttons show; the next press hides
			// them again.
			isOnOff = !isOnOff;
		
			googleLeaderboardBtn.SetActive(isOnOff);
			googleAchievementBtn.SetActive(isOnOff);
		}
		else
		{

			TagMgr.MainUIMgr.CreatePopup(23);
		}
	}

	public void GoogleLeaderboardBtn()
	{

				Constant.Instance.CheckConnect();
		        
				if(Constant.Instance.isConnect)
				{
				    
				if (!Social.localUser.authenticated) {
		
					
					// On success this also sets isOnOff to true, but it does not call SetActive on
					// the buttons.
					Social.localUser.Authenticate((bool success) => {
						
						if (success) {
							
							PlayerPrefs.SetInt("authenticated",1);
							PlayerPrefs.Save();
							isOnOff = true;
						} 
						else 
						{
							
						}
						
					});
					return;
					
				}
		
				if(Social.localUser.authenticated)
				{
			
					    // The current userBP is submitted first. The leaderboard UI opens inside
					    // the callback, so it appears only after the report finishes, whether or
					    // not it succeeded. The cast needs Social.Active to be a
					    // PlayGamesPlatform; with any other active platform it throws
					    // InvalidCastException.
					    Social.ReportScore( Constant.Instance.userBP, leaderboard_world_ranking, (bool success) => 
					 {	
						((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard_world_ranking);

					});
					
				}
				else
				{
				
					Debug.Log("GoogleLeaderboardBtn Not!");
				
				}
				
			}
			else
			{
				
				TagMgr.MainUIMgr.CreatePopup(23);
			}

	}

	public void GoogleAchievementBtn()
	{


		Constant.Instance.CheckConnect();
		
		if(Constant.Instance.isConnect)
		{


			if (!Social.localUser.authenticated) {
		
					Social.localUser.Authenticate((bool success) => {
					
					if (success) {
						
						PlayerPrefs.SetInt("authenticated",1);
						PlayerPrefs.Save();
						isOnOff = true;
					} 
					else 
					{
						
					}
					
				});
				return;
			
			}

			if(Social.localUser.authenticated)
			{

				// This goes through the generic Social API, so no cast to PlayGamesPlatform is
				// needed, unlike in the leaderboard button.
				Social.ShowAchievementsUI();

			}else
			{

				Debug.Log("GoogleAchievementBtn Not!");
			}
		}
		else
		{
			
			TagMgr.MainUIMgr.CreatePopup(23);
		}

	}

	/// <summary>
	/// Does nothing unless the player is already signed in; it never starts sign-in itself. Nothing
	/// records what was already sent, so each call reports every qualifying item again, and all
	/// callbacks discard the result.
	/// </summary>
	public static void CheckGoogleAchievement()
	{
		
		
		if(Social.localUser.authenticated)
		{
      

			Social.ReportScore(Constant.Instance.userBP, leaderboard_world_ranking, (bool success)=>{

				

			});


			// Episode n is reported when index n-1 of either saveData1 or saveData2 equals 1.
			// Example: saveData2[1] == 1 reports episode 2 even when saveData1[1] is 0.
			if(Constant.Instance.saveData1[0] == 1 || Constant.Instance.saveData2[0] == 1)
			{
				Social.ReportProgress(achievement_episode_1_clear, 100000d, (bool success) => {});

	       		
			}

			if(Constant.Instance.saveData1[1] == 1 || Constant.Instance.saveData2[1] == 1)
			{
				Social.ReportProgress(achievement_episode_2_clear, 100000d, (bool success) => {});
			}

			if(Constant.Instance.saveData1[2] == 1 || Constant.Instance.saveData2[2] == 1)
			{
				Social.ReportProgress(achievement_episode_3_clear, 100000d, (bool success) => {});
			}



			// Tiers are checked independently, so a high value also reports every lower tier.
			// Example: userBP 12000 reports the 10000 and 1000 achievements but not 50000.
			if(Constant.Instance.userBP >= 50000)
			{
				Social.ReportProgress(achievement_starpoint_50000, 50000d, (bool success) => {});
			}
			
			
			if(Constant.Instance.userBP >= 10000)
			{
				Social.ReportProgress(achievement_starpoint_10000, 10000d, (bool success) => {});
			}
			
			if(Constant.Instance.userBP >= 1000)
			{
				Social.ReportProgress(achievement_starpoint_1000, 1000d, (bool success) => {});
			}
				



		   // All four kill categories use the same thresholds and progress values: 10000→100000,
		   // 5000→50000, 1000→20000, 500→10000, 300→5000, 50→2000. Example: InfantryKilled 750
		   // passes 500, 300 and 50, so practiced, commonness and fresher are reported. Below 50
		   // nothing is sent for this category.
		   if(NPCMgr.InfantryKilled >= 10000)
		   {
						
						Social.ReportProgress(achievement_infantry_bonus__master, 100000d, (bool success) =>{});
		   }


		    if(NPCMgr.InfantryKilled >= 5000)
		   {

						Social.ReportProgress(achievement_infantry_bonus__artisan, 50000d, (bool success) =>{});
		   }


		    if(NPCMgr.InfantryKilled >= 1000)
		   {

		           Social.ReportProgress(achievement_infantry_bonus__expert, 20000d, (bool success) =>{});
		   }
		    
		    if(NPCMgr.InfantryKilled >= 500)
		   {

						Social.ReportProgress(achievement_infantry_bonus__practiced, 10000d, (bool success) =>{});
		   }


		    if(NPCMgr.InfantryKilled >= 300)
		   {

		           Social.ReportProgress(achievement_infantry_bonus__commonness, 5000d, (bool success) =>{});
		   }

		    if(NPCMgr.InfantryKilled >= 50)
		   {
					 Social.ReportProgress(achievement_infantry_bonus__fresher, 2000d, (bool success) =>{});
		   }



		    
			// Same tier table as infantry, driven by NPCMgr.AircraftsDestroyed.
			if(NPCMgr.AircraftsDestroyed >= 10000)
			{
							Social.ReportProgress(achievement_planes_destroy__master, 100000d, (bool success) =>{});
			}
			
			
			if(NPCMgr.AircraftsDestroyed >= 5000)
			{
						Social.ReportProgress(achievement_planes_destroy__artisan, 50000d, (bool success) =>{});
			}
			
			
			if(NPCMgr.AircraftsDestroyed >= 1000)
			{
						Social.ReportProgress(achievement_planes_destroy__expert, 20000d, (bool success) =>{});
			}
			
			if(NPCMgr.AircraftsDestroyed >= 500)
			{
					Social.ReportProgress(achievement_planes_destroy__practiced, 10000d, (bool success) =>{} );
			}
			
			
			if(NPCMgr.AircraftsDestroyed >= 300)
			{
						Social.ReportProgress(achievement_planes_destroy__commonness, 5000d, (bool success) =>{});
			}
			
			if(NPCMgr.AircraftsDestroyed >= 50)
			{
						Social.ReportProgress(achievement_planes_destroy__fresher, 2000d, (bool success) =>{});
			}




			// Same tier table, driven by NPCMgr.VehiclesDestroyed.
			if(NPCMgr.VehiclesDestroyed >= 10000)
			{
						Social.ReportProgress(achievement_tank_destroy__master, 100000d, (bool success) =>{} );
			}
			
			
			if(NPCMgr.VehiclesDestroyed >= 5000)
			{
						Social.ReportProgress(achievement_tank_destroy__artisan, 50000d, (bool success) =>{});
			}
			
			
			if(NPCMgr.VehiclesDestroyed >= 1000)
			{
						Social.ReportProgress(achievement_tank_destroy__expert, 20000d, (bool success) =>{});
			}
			
			if(NPCMgr.VehiclesDestroyed >= 500)
			{
						Social.ReportProgress(achievement_tank_destroy__practiced, 10000d, (bool success) =>{});
			}
			
			
			if(NPCMgr.VehiclesDestroyed >= 300)
			{
						Social.ReportProgress(achievement_tank_destroy__commonness, 5000d, (bool success) =>{});
			}
			
			if(NPCMgr.VehiclesDestroyed >= 50)
			{

			            Social.ReportProgress(achievement_tank_destroy__fresher, 2000d, (bool success) =>{});
			}



			// Same tier table, driven by NPCMgr.BuildingsDestroyed.
			if(NPCMgr.BuildingsDestroyed >= 10000)
			{
						Social.ReportProgress(achievement_building_destroy__master, 100000d, (bool success) =>{});
			}
			
			
			if(NPCMgr.BuildingsDestroyed >= 5000)
			{
						Social.ReportProgress(achievement_building_destroy__artisan, 50000d, (bool success) =>{});
			}
			
			
			if(NPCMgr.BuildingsDestroyed >= 1000)
			{
						Social.ReportProgress(achievement_building_destroy__expert, 20000d, (bool success) =>{});
			}
			
			if(NPCMgr.BuildingsDestroyed >= 500)
			{
						Social.ReportProgress(achievement_building_destroy__practiced, 10000d, (bool success) =>{});
			}
			
			
			if(NPCMgr.BuildingsDestroyed >= 300)
			{
							Social.ReportProgress(achievement_building_destroy__commonness, 5000d, (bool success) =>{});
			}
			
			if(NPCMgr.BuildingsDestroyed >= 50)
			{
							Social.ReportProgress(achievement_building_destroy__fresher, 2000d, (bool success) =>{});
			}

			
		}
	}
}
