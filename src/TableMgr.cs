	/*
	 * Loads fixed game data tables, the encrypted local save and the player settings, and keeps
	 * all of them in static members. LoadAll calls each table loader once; each loader reads a
	 * text resource line by line, can AES-decrypt each line, drops the header row and parses
	 * comma-separated columns in a fixed order into a list that lookups index by position.
	 * Localized getters pick a column from the static language value. SaveForEncrypt packs
	 * saveData1, saveData2, kill counts, currencies and strings into a 4096-byte buffer and
	 * encrypts it to disk, and LoadForDecrypt reverses this. Quests go to encrypted JSON files and
	 * settings to PlayerPrefs.
	 */
	using UnityEngine;
	using System.Collections;
	using System.Collections.Generic;	// for List
	using System;
	using System.Text;
	using System.Security.Cryptography;	//RijndaelManaged();
	using AssemblyCSharp;

	/// <summary>
	/// The class holds no instance state. Every table list, setting and buffer is a static member,
	/// so loaders, getters and save routines share one copy across scenes, and any caller sees
	/// whatever the last load or save left behind.
	/// </summary>
	public class TableMgr
	{
		/// <summary>
		/// A shared UTF-8 encoder. It turns key strings into AES key bytes in Encrypt, Decrypt and
		/// the server helpers, it decodes the plaintext in ServerToClientDecrypt, and it decodes
		/// byte ranges in BytesToStr(offset, len).
		/// </summary>
		private static System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();

		/// <summary>
		/// Passed to CryptUtil.AESDecryptString for every table line when a loader's _Crypt flag is
		/// true. Every resource under 11_table that is loaded with true must have been encrypted
		/// line by line with this same key.
		/// </summary>
		private const string TABLE_CRYPT_KEY = "TABLE_KEY_PLACEHOLDER";
		/// <summary>
		/// Used both to encrypt the two quest JSON files on save and to decrypt them on load. Files
		/// written under a different key will not decrypt back to the same JSON.
		/// </summary>
		private const string QUEST_CRYPT_KEY = "QUEST_KEY_PLACEHOLDER";
		
		/// <summary>
		/// The buffer behind the ByteAtOffset, ShortAtOffset, IntAtOffset, LongAtOffset and
		/// StringAtOffset readers, and behind the Int16ToByte, Int32ToByte and Int64ToByte writers
		/// that take no array argument. It must hold enough bytes at the given offset before any of
		/// them run, or an IndexOutOfRangeException follows.
		/// </summary>
		private static byte[] currentByteArr;
		/// <summary>
		/// The working buffer for the local save. SaveForEncrypt fills it with plaintext and then
		/// replaces it with the ciphertext. LoadForDecrypt fills it from the file, or expects the
		/// caller to have filled it when isServer is true. It is set back to null once loading
		/// ends.
		/// </summary>
		public static byte[] saveData;
		/// <summary>
		/// Month and day of the last daily-quest reset, mirrored from PlayerPrefs by
		/// CheckDailyQuest and compared there with today's date.
		/// </summary>
		public static int dailyQuestMonth;
		public static int dailyQuestDay;
		public static int PackageMonth;
		public static int PackageDay;

		/// <summary>
		/// Set only at the end of LoadAll. While true, later LoadAll calls skip every table loader.
		/// </summary>
		public static bool loaded = false;
		
		public static byte _byte = 0x01;
		public static short _short = 0x02;
		public static int _int = 0x03;
		public static long _long = 0x04;

		/// <summary>
		/// Starts as Korean only until LoadForPrefs runs. After that it holds either the stored
		/// choice or a value derived from the system language. Every localized getter switches on
		/// it.
		/// </summary>
		public static Language language = Language.Korean;

		/// <summary>
		/// Settings kept as ints: 1 is the default for switches that start on and 0 for those that
		/// start off. SaveForPrefs stores them under fixed PlayerPrefs keys, and LoadForPrefs reads
		/// them back.
		/// </summary>
		public static int vibration = 1;
		public static int bgm = 1;
		public static int soundEffect = 1;
		public static int graphicsSetUp = 1;
		public static int virtualPAD = 0;
		/// <summary>
		/// One-shot flags. SaveCheckResult sets each to 1 and calls SaveForPrefs at once, so the
		/// campaign-choice step and the rating popup trigger at most once per install.
		/// </summary>
		public static int choice_camp_pop = 0;
		public static int rating_pop = 0;
		/// <summary>
		/// Starts at -1, which is not a valid list position.
		/// </summary>
		public static int LastSelMission = -1;
		public static bool LastMissionSuccess = false;

		/// <summary>
		/// Missions per difficulty row. Each episode has three rows, so it owns 3 * 12 = 36
		/// consecutive progress slots. SaveCheckResult and LoadForDecrypt derive all slot offsets
		/// from this value.
		/// </summary>
		public const int MISSION_MAX = 12;
		
		/// <summary>
		/// Numbering starts at 1. Text_QuestTitleGetText and Text_QuestOrderGetText index their
		/// per-language arrays with (int)language - 1, so Korean reads entry 0 and Hindi reads
		/// entry 14, matching Quest_Text.STEP_CNT of 15. New members must keep this order.
		/// </summary>
		public enum Language
		{
			Korean = 1,
			English,
			Spanish,
			Portuguese,
			Russian,
			French,
			German,
			Italian,
			Turkish,
			Indonesian,
			Japanese,
			/// <summary>
			/// Every getter maps this member to the columns whose names end in Thai.
			/// </summary>
			Temp,
			Chinese,
			Vietnamese,
			Hindi,
			/// <summary>
			/// Not a language. No getter has a case for it, so selecting it makes text getters
			/// return string.Empty.
			/// </summary>
			Count,
		};

		/// <summary>
		/// Values 0 to 13 serve two purposes. They are the per-fighter research slot offset in idx
		/// * Constant.MAX_LAB_TYPE + type, and they are the value compared with
		/// ResearchInstitute_Info.UPType. COUNT is one past the last real type.
		/// </summary>
		public enum eRESEARCH_TYPE
		{
			HP = 0,
			SPEED,
			BULLET_LOAD,
			BULLET_POWER,
			ROCKET_LOAD,
			ROCKET_POWER,
			ROCKET_RADIUS,
			BOMB_LOAD,
			BOMB_POWER,
			BOMB_RADIUS,
			FIRE_LOAD,
			FIRE_POWER,
			FIRE_RATE,
			FIRE_RELOAD,
			COUNT,
		};
		
		/// <summary>
		/// One row of aFighter_Info. LoadFighter fills the fields strictly in column order, so the
		/// column order of the resource must match the parse order. The three CoolTime fields are
		/// stored after division by 1000.
		/// </summary>
		public class Fighter
		{
			public int Index;
			public short Group;
			public string Model;
			public short Grade;
			public int HP;
			public int TopSpeed;
			public int TurnRate;
			public int Avoidability;
			public short WingType;
			public short GunLoad;
			public string GunModel;
			public int BulletLoad;
			public int BulletAccuracy;
			public int BulletDPower;
			public short RateOfFire;
			public short BulletReloadTime;
			public int BulletRange;
			public int BulletCost;
			public int UnlockPriceType;
			public int UnlockPriceValue;
			public string FireModel;
			public int FireLoad;
			public int FireAccuracy;
			public int FireDPower;
			public short FireRateOfFire;
			public short FireReloadTime;
			public int FireRange;
			public int FireCost;
			public string BombModel;
			public int BombLoad;
			public int BombAccuracy;
			public int BombDPower;
			public int BombDRadius;
			public float BombCoolTime;
			public short BombCost;
			public string RocketModel;
			public short RocketLoad;
			public int RocketAccuracy;
			public int RocketDPower;
			public int RocketDRadius;
			public float RocketCoolTime;
			public int RocketRange;
			public int RocketCost;
			public int FlechetteLoad;
			public int FlechAccuracy;
			public int FlechDPower;
			public int FlechDRadius;
			public float FlechCoolTime;
			public int FlechCost;
			public short GunFireEffect;
			public short GunBulletEffect;
			public short GunFireSound;
			public short GunBulletSound;
			public short FireBulletEffect;
			public short FireFireEffect;
			public short FireFireSound;
			public short FireBulletSound;
			public short RocketFireEffect;
			public short RocketBulletEffect;
			public short RocketHitEffect;
			public short RocketFireSound;
			public short RocketBulletSound;
			public short RocketHitSound;
			public short BombFireEffect;
			public short BombBulletEffect;
			public short BombHitEffect;
			public short BombFireSound;
			public short BombBulletSound;
			public short BombHitSound;
			public short TopSpeedUI;
			public short MaxHp;
			public short MaxTopSpeed;
			public short MaxBulletLoad;
			public short MaxBulletDPower;
			public short MaxRocketLoad;
			public short MaxRocketDPower;
			public short MaxRocketDRadius;
			public short MaxBombLoad;
			public short MaxBombDPower;
			public short MaxBombDRadius;
			public short MaxFireLoad;
			public short MaxFireDPower;
			public short MaxFireRateOfFire;
			public short MaxFireReloadTime;
			public short MaxResearch;
		}

		/// <summary>
		/// Fighter rows in file order. Callers index the list by position, so a fighter's position
		/// depends on row order, not on its Index column.
		/// </summary>
		public static List<Fighter> fighter = new List<Fighter>();

		/// <summary>
		/// Scales the raw TopSpeed column for display and truncates toward zero. For example,
		/// TopSpeed 50 gives 50 * 7.2 = 360, and TopSpeed 47 gives 338.4, which becomes 338. An idx
		/// outside the list throws.
		/// </summary>
		public static int Fighter_TopSpeedUI(int idx)
		{
			return (int)(fighter[idx].TopSpeed * 7.2f);
		}

		/// <summary>
		/// One row of aFighterReinforce_Info, parsed in field order. Unlike Fighter, the Fire, Bomb
		/// and Rocket model columns are parsed here as ints rather than kept as strings.
		/// </summary>
		public class FighterReinforce
		{
			public int ItemID;
			public short Fee;
			public short RType;
			public int RLevel;
			public int HP;
			public int TopSpeed;
			public short TurnRate;
			public short Avoidability;
			public short WingType;
			public short GunLoad;
			public string GunModel;
			public int BulletLoad;
			public int BulletAccuracy;
			public int BulletDPower;
			public int RateOfFire;
			public int BulletReloadTime;
			public int BulletRange;
			public int BulletCost;
			public int FireModel;
			public int FireLoad;
			public int FireAccuracy;
			public int FireDPower;
			public int FireRateOfFire;
			public int FireReloadTime;
			public int FireRange;
			public int FireCost;
			public int BombModel;
			public int BombLoad;
			public int BombAccuracy;
			public int BombDPower;
			public int BombDRadius;
			public float BombCoolTime;
			public int BombRange;
			public int BombCost;
			public int RocketModel;
			public int RocketLoad;
			public int RocketAccuracy;
			public int RocketDPower;
			public int RocketDRadius;
			public float RocketCoolTime;
			public int RocketRange;
			public int RocketCost;
			public int FlechetteLoad;
			public int FlechAccuracy;
			public int FlechDPower;
			public int FlechDRadius;
			public int FlechRange;
			public float FlechCoolTime;
			public int FlechCost;
    	}

		public static List<FighterReinforce> fighterReinforce = new List<FighterReinforce>();

		/// <summary>
		/// One row of bNPC_Info. W1CoolTime, W2CoolTime and SplashTime hold the table value divided
		/// by 1000.
		/// </summary>
		public class NPC
		{
			public int Index;
			public string UnitName;
			public short Class;
			public short Group;
			public short Location;
			public int HP;
			public int MoveSpeed;
			public short Weapon1;
			public int Weapon2;
			public int W1Accuracy;
			public int W1DPower;
			public int W1DRadius;
			public int W1RateOfFire;
			public float W1CoolTime;
			public int W1Range;
			public int W2Accuracy;
			public int W2DPower;
			public int W2DRadius;
			public int W2RateOfFire;
			public float W2CoolTime;
			public int W2Range;
			public int DScore;
			public short DieEffect;
			public short DieSound;
			public short AfterEffect;
			public int SplashDamage;
			public int SplashRadius;
			public float SplashTime;
		}

		public static List<NPC> npc = new List<NPC>();

		/// <summary>
		/// One row of bNPC_Weapon_Info. The name column of the table is skipped during parsing, so
		/// no field holds it.
		/// </summary>
		public class NPC_Weapon
		{
			public int Index;
			public short AttackDirection;
			public short FireEffectLink;
			public short BulletEffect;
			public short FireSound;
			public short BulletSound;
		}

		public static List<NPC_Weapon> npcWeapon = new List<NPC_Weapon>();

		/// <summary>
		/// One row of Episode_Info. It carries one title column per language, and EpisodeGetText
		/// picks among them.
		/// </summary>
		public class Episode
		{
			public int Index;
			public short EpiGroup;
			public short EpisodeNo;
			public short PreEpisode;
			public int AccessFee_Gold;
			public int AccessFee_M;
			public int AccessFee_Ad;
			public string EpiTitle_Korean;
			public string EpiTitle_English;
			public string EpiTitle_Spanish;
			public string EpiTitle_Portuguese;
			public string EpiTitle_Russian;
			public string EpiTitle_French;
			public string EpiTitle_German;
			public string EpiTitle_Italian;
			public string EpiTitle_Turkish;
			public string EpiTitle_Indonesian;
			public string EpiTitle_Japanese;
			public string EpiTitle_Thai;
			public string EpiTitle_Chinese;
			public string EpiTitle_Vietnamese;
			public string EpiTitle_Hindi;
		}

		public static List<Episode> episode = new List<Episode>();

		/// <summary>
		/// Returns the title that matches the current language. There is no bounds check, so an idx
		/// outside the episode list throws ArgumentOutOfRangeException. A language value with no
		/// case, such as Count, returns string.Empty.
		/// </summary>
		public static string EpisodeGetText(int idx)
		{
			if(null==text_ui){
				LoadTextUI(true);
			}
			switch(language)
			{
			case Language.Korean:     return episode[idx].EpiTitle_Korean;
			case Language.English:    return episode[idx].EpiTitle_English;
			case Language.Spanish:    return episode[idx].EpiTitle_Spanish;
			case Language.Portuguese: return episode[idx].EpiTitle_Portuguese;
			case Language.Russian:    return episode[idx].EpiTitle_Russian;
			case Language.French:     return episode[idx].EpiTitle_French;
			case Language.German:     return episode[idx].EpiTitle_German;
			case Language.Italian:    return episode[idx].EpiTitle_Italian;
			case Language.Turkish:    return episode[idx].EpiTitle_Turkish;
			case Language.Indonesian: return episode[idx].EpiTitle_Indonesian;
			case Language.Japanese:   return episode[idx].EpiTitle_Japanese;
			// The Temp language member reads the Thai title column.
			case Language.Temp: 	  return episode[idx].EpiTitle_Thai;
			case Language.Chinese:    return episode[idx].EpiTitle_Chinese;
			case Language.Vietnamese: return episode[idx].EpiTitle_Vietnamese;
			case Language.Hindi:      return episode[idx].EpiTitle_Hindi;
			}
			return string.Empty;
		}

		/// <summary>
		/// One row of epMission_Info. Several target, HP and drop columns stay as raw strings, and
		/// no parsing into numbers happens here.
		/// </summary>
		public class Mission
		{
			public int Index;
			public short EpisodeNo;
			public short MissionNo;
			public string NextMission;
			public short DifficultyLevel;
			public int AccessFee_M;
			public int ClearRewardG1;
			public int ClearRewardM1;
			public int ClearRewardStar1;
			public int FailPenaltyStar1;
			public int LimitedTime;
			public short Move_OnOff;
			public int Move_TotalPoint;
			public int Move_SucCondition;
			public short Kill_OnOff;
			public string Kill_TgGroup1;
			public string Kill_TgGroup1HP;
			public int Kill_TotalTarget1;
			public int Kill_SucCondition1;
			public string Kill_TgGroup2;
			public string Kill_TgGroup2HP;
			public int Kill_TotalTarget2;
			public int Kill_SucCondition2;
			public string Kill_TgGroup3;
			public string Kill_TgGroup3HP;
			public int Kill_TotalTarget3;
			public int Kill_SucCondition3;
			public short Score_OnOff;
			public int Score_SucCondition;
			public short Protect_OnOff;
			public string Protect_TgGroup1;
			public string Protect_TgGroup1HP;
			public int Protect_TotalTarget1;
			public int Protect_SucCondition1;
			public string Protect_TgGroup2;
			public string Protect_TgGroup2HP;
			public int Protect_TotalTarget2;
			public int Protect_SucCondition2;
			public string Protect_TgGroup3;
			public string Protect_TgGroup3HP;
			public int Protect_TotalTarget3;
			public int Protect_SucCondition3;
			public int Mission_Text;
			public int Mission_Spot;
			public int Mission_Terrain;
			public string Mission_MiniTerrain;
			public string DropItem_ItemIndex;
			public string DropItem_Count;
			public string DropItem_NPC;
			public short Mission_skybox;
			public short Reward_Gacha;
			/// <summary>
			/// Filled from the last three columns of each mission row. The array length, not a
			/// constant, sets how many columns the loader reads.
			/// </summary>
			public int[] Items = new int[3];
		}

		public static List<Mission> mission = new List<Mission>();

        /// <summary>
        /// True only for the first three missions (mSelectIdx 0, 1 or 2) of episode 0, on
        /// difficulty 0, outside a custom mission. Every other combination returns false.
        /// </summary>
        public static bool isSkipMissionAD()
        {
            // 1단계 스킵 방어로직
            if (EpisodeCtl.selectIdx == 0 && DifficultyBtn.DifficultyLevel == 0 && CustomOnClick.isCustomMission == false && (MissionInfoCtl.mSelectIdx == 0 || MissionInfoCtl.mSelectIdx == 1 || MissionInfoCtl.mSelectIdx == 2))
            {
                return true;                
            }

            return false;
        }

		/// <summary>
		/// Records a mission result. The selected fighter is always stored, and the save file is
		/// always rewritten. On success it also advances slot states in the active progress array
		/// and may open the next mission, the next row or the next episode.
		/// </summary>
		public static void SaveCheckResult(bool isComplete)
		{
			

    		// Runs for failure as well as success, so the last fighter used survives a restart.
    		// LoadForPrefs reads it back under the same key.
    		PlayerPrefs.SetInt("Fighter", MainPivot.selectIdx);
    		PlayerPrefs.Save();
			
			if(isComplete)
			{
    			// check selects which of two parallel progress arrays is updated: group 1 uses
    			// saveData1, and any other group uses saveData2. Both arrays share the same slot
    			// layout.
    			int check = EpisodeCtl.GetGroup();
				int idx = -1;
    			int missionArrayNo = 0;

    			if (0 < EpisodeCtl.selectIdx)
    			{
    				// Skips the 36 slots of each earlier episode. For episode 0 the offset stays
    				// 0, so the if only avoids adding a zero product.
    				missionArrayNo = TableMgr.MISSION_MAX * 3 * EpisodeCtl.selectIdx;
    			}

    			// Adds the difficulty row and the mission inside it past a 20-slot prefix, which
    			// holds per-episode states indexed by selectIdx. For episode 1, difficulty 2,
    			// mission 5 this gives 36 + 24 + 20 + 5 = 85. For the last of 20 episodes it
    			// reaches at most 20 + 684 + 35 = 739, inside the 1024 copied slots.
    			missionArrayNo += TableMgr.MISSION_MAX * DifficultyBtn.DifficultyLevel + 20 + MissionInfoCtl.mSelectIdx;
    		
    			if(check == 1)
    			{
    				// Reads the episode state. A mission slot holding 1 then becomes 2, and slots
    				// holding 0 or 2 are left alone, so replaying a cleared mission changes
    				// nothing at that slot.
    				idx = Constant.Instance.saveData1[EpisodeCtl.selectIdx];
    			
    				// 에피소드를 처음 진행 한 경우
    				if (Constant.Instance.saveData1[missionArrayNo] == 1)
    					Constant.Instance.saveData1[missionArrayNo] = 2;

    				// On the first difficulty row, a clear opens two neighbours if they are still
    				// 0: the next slot in the row (+1) and the same mission on the next row
    				// (+MISSION_MAX). At mission 11, the +1 slot is already the first slot of the
    				// next row.
    				if(DifficultyBtn.DifficultyLevel == 0)
    				{
            			if (Constant.Instance.saveData1[missionArrayNo + 1] == 0)
            				Constant.Instance.saveData1[missionArrayNo + 1] = 1;
            			if (Constant.Instance.saveData1[missionArrayNo + TableMgr.MISSION_MAX] == 0)
            				Constant.Instance.saveData1[missionArrayNo + TableMgr.MISSION_MAX] = 1;
            
            			// Row completion is only checked while the episode state is 4. Across the
            			// branches the states this method writes move in order: 4, then 1 when row
            			// 0 is done, then 2 when row 1 is done, then 3 when row 2 is done.
            			if (Constant.Instance.saveData1[EpisodeCtl.selectIdx] == 4)
            			{
            				 // Rewinds to the first slot of the current row so the loop scans all
            				 // 12 slots of the row.
            				 missionArrayNo -= MissionInfoCtl.mSelectIdx;
            				 int index = 0;
            				 int completeCount = 0;
            
            				// index counts existing missions (missionIdx entries other than -1),
            				// and completeCount counts row slots that hold 2. The row is done only
            				// when both counts match. For example, 9 real missions and 9 slots at
            				// 2 complete the row, while 9 and 8 do not.
            				for (int i = 0; i < TableMgr.MISSION_MAX; i++)
            				{
            					if (EpisodeCtl.missionIdx[i] != -1)
            						index++;
            					if (Constant.Instance.saveData1[missionArrayNo + i] == 2)
            						completeCount++;
            				}
            
            				// 마지막 미션일 때
            				if (MissionInfoCtl.mSelectIdx == 2 && TableMgr.rating_pop == 0)
            				{
            					// rating_pop is set and saved before the popup is created. Later
            					// clears of the third mission therefore skip this block, even
            					// across restarts.
            					TableMgr.rating_pop = 1;
            					TableMgr.SaveForPrefs();
            					WaitPopup.state = WaitPopup.STATE.GoogleUpdate;
            					TagMgr.GameUIMgr.CreatePopup((int)POPUP_TYPE.GOOGLE_UPDATE);
            				}
            
            				// A finished easy row moves the episode state from 4 to 1. The first
            				// time this happens, choice_camp_pop is set, the main UI state is
            				// chosen and the flag is persisted.
            				if (index == completeCount)
            				{
            					Constant.Instance.saveData1[EpisodeCtl.selectIdx] = 1;
            					if ( TableMgr.choice_camp_pop == 0 )
            					{
    								TableMgr.choice_camp_pop = 1;
    								MainUIMgr.state = MainUIMgr.STATE.Main;
            						TableMgr.SaveForPrefs();	
            					} 
            				}
            
            				// Opens the following episode by moving its state slot from 0 to 4,
            				// which is the state its own easy-row check requires. A state that is
            				// already non-zero is never overwritten.
            				if (Constant.Instance.saveData1[EpisodeCtl.selectIdx] == 1 && Constant.Instance.saveData1[EpisodeCtl.selectIdx + 1] == 0)
            					Constant.Instance.saveData1[EpisodeCtl.selectIdx + 1] = 4;
            			}
            		}
            		else if(DifficultyBtn.DifficultyLevel == 1)
            		{
            			// The middle row opens only the same mission on the hard row. It does not
            			// open the next mission in its own row.
            			if (Constant.Instance.saveData1[missionArrayNo + TableMgr.MISSION_MAX] == 0)
            				Constant.Instance.saveData1[missionArrayNo + TableMgr.MISSION_MAX] = 1;
            
            			// The middle row can finish only after the easy row did, because the state
            			// must already be 1. A finished middle row then sets the state to 2.
            			if (Constant.Instance.saveData1[EpisodeCtl.selectIdx] == 1)
            			{
            				 missionArrayNo -= MissionInfoCtl.mSelectIdx;
            				 int index = 0;
            				 int completeCount = 0;
            
            				for (int i = 0; i < TableMgr.MISSION_MAX; i++)
            				{
            					if (EpisodeCtl.missionIdx[i] != -1)
            						index++;
            					if (Constant.Instance.saveData1[missionArrayNo + i] == 2)
            						completeCount++;
            				}
            
            				if (index == completeCount)
            				{
            					Constant.Instance.saveData1[EpisodeCtl.selectIdx] = 2;
            				}
            			}
            		}
            		else if(DifficultyBtn.DifficultyLevel == 2)
            		{
            			 // The hard row has no state precondition. Whenever all of its existing
            			 // missions hold 2, the episode state becomes 3, whatever it held before.
            			 missionArrayNo -= MissionInfoCtl.mSelectIdx;
            			 int index = 0;
            			 int completeCount = 0;
            
            			for (int i = 0; i < TableMgr.MISSION_MAX; i++)
            			{
            				if (EpisodeCtl.missionIdx[i] != -1)
            					index++;
            				if (Constant.Instance.saveData1[missionArrayNo + i] == 2)
            					completeCount++;
            			}
            
            			if (index == completeCount)
            				Constant.Instance.saveData1[EpisodeCtl.selectIdx] = 3;
            		}
    			}
    			else
    			{
    				// This group repeats the group-1 rules on saveData2. Both arrays must keep the
    				// same 20-slot prefix and the same 36-slot episode blocks, because the offsets
    				// computed above are shared.
    				idx = Constant.Instance.saveData2[EpisodeCtl.selectIdx];

    				// 에피소드를 처음 진행 한 경우
    				if (Constant.Instance.saveData2[missionArrayNo] == 1)
    					Constant.Instance.saveData2[missionArrayNo] = 2;
    
    
    
    				if (DifficultyBtn.DifficultyLevel == 0)
    				{
    					if (Constant.Instance.saveData2[missionArrayNo + 1] == 0)
    						Constant.Instance.saveData2[missionArrayNo + 1] = 1;
    					if (Constant.Instance.saveData2[missionArrayNo + TableMgr.MISSION_MAX] == 0)
    						Constant.Instance.saveData2[missionArrayNo + TableMgr.MISSION_MAX] = 1;
    
    					if (Constant.Instance.saveData2[EpisodeCtl.selectIdx] == 4)
    					{
    						missionArrayNo -= MissionInfoCtl.mSelectIdx;
    						int index = 0;
    						int completeCount = 0;
    
    						for (int i = 0; i < TableMgr.MISSION_MAX; i++)
    						{
    							if (EpisodeCtl.missionIdx[i] != -1)
    								index++;
    							if (Constant.Instance.saveData2[missionArrayNo + i] == 2)
    								completeCount++;
    						}
    
    						// 마지막 미션일 때
    						if (MissionInfoCtl.mSelectIdx == 2 && TableMgr.rating_pop == 0)
            				{
            					TableMgr.rating_pop = 1;
            					TableMgr.SaveForPrefs();
            					WaitPopup.state = WaitPopup.STATE.GoogleUpdate;
            					TagMgr.GameUIMgr.CreatePopup((int)POPUP_TYPE.GOOGLE_UPDATE);
            				}

    						// Same completion rule as for group 1. The one-shot choice_camp_pop
    						// flag is shared between groups, so whichever group finishes an easy
    						// row first triggers it.
    						if (index == completeCount)
    						{
    							Constant.Instance.saveData2[EpisodeCtl.selectIdx] = 1;
    							if ( TableMgr.choice_camp_pop == 0 )
            					{
    								TableMgr.choice_camp_pop = 1;
    								MainUIMgr.state = MainUIMgr.STATE.Main;
            						TableMgr.SaveForPrefs();	
            					}
    						}
    
    						if (Constant.Instance.saveData2[EpisodeCtl.selectIdx] == 1 && Constant.Instance.saveData2[EpisodeCtl.selectIdx + 1] == 0)
    							Constant.Instance.saveData2[EpisodeCtl.selectIdx + 1] = 4;
    					}
    				}
    				else if (DifficultyBtn.DifficultyLevel == 1)
    				{
    					if (Constant.Instance.saveData2[missionArrayNo + TableMgr.MISSION_MAX] == 0)
    						Constant.Instance.saveData2[missionArrayNo + TableMgr.MISSION_MAX] = 1;
    
    					if (Constant.Instance.saveData2[EpisodeCtl.selectIdx] == 1)
    					{
    						missionArrayNo -= MissionInfoCtl.mSelectIdx;
    						int index = 0;
    						int completeCount = 0;
    
    						for (int i = 0; i < TableMgr.MISSION_MAX; i++)
    						{
    							if (EpisodeCtl.missionIdx[i] != -1)
    								index++;
    							if (Constant.Instance.saveData2[missionArrayNo + i] == 2)
    								completeCount++;
    						}
    
    						if (index == completeCount)
    						{
    							Constant.Instance.saveData2[EpisodeCtl.selectIdx] = 2;
    						}
    					}
    				}
    				else if (DifficultyBtn.DifficultyLevel == 2)
    				{
    					// The hard-row rule for saveData2. Its state jumps to 3 whenever the row
    					// is complete, without checking the earlier state.
    					missionArrayNo -= MissionInfoCtl.mSelectIdx;
    					int index = 0;
    					int completeCount = 0;
    
    					for (int i = 0; i < TableMgr.MISSION_MAX; i++)
    					{
    						if (EpisodeCtl.missionIdx[i] != -1)
    							index++;
    						if (Constant.Instance.saveData2[missionArrayNo + i] == 2)
    							completeCount++;
    					}
    
    					if (index == completeCount)
    						Constant.Instance.saveData2[EpisodeCtl.selectIdx] = 3;
    				}
    			}
            }

			// The save file is rewritten for both outcomes. isfree is true, so the buffer is
			// dropped afterwards and the next save allocates a fresh one.
			SaveForEncrypt(true);
		}
		
		/// <summary>
		/// Builds the same path that SaveForEncrypt, LoadForDecrypt and isSaveEncrypt assemble
		/// inline. Keep all of them in step if the name source changes.
		/// </summary>
		public static string GetSaveFilePath()
		{
			return Application.persistentDataPath + Constant.Instance.GET_LOCAL_SAVE_FILENAME();
		}

        /// <summary>
        /// OLD_FILE_LEN is the plaintext size of the shorter layout, which ends after CreateDB.
        /// FILE_LEN is the plaintext size of the current layout. LoadForDecrypt tells them apart by
        /// the file length.
        /// </summary>
        private const int OLD_FILE_LEN = 3072;
        private const int FILE_LEN = 4096;

		/// <summary>
		/// Packs progress, statistics, currencies and strings into a FILE_LEN plaintext buffer. It
		/// then encrypts the buffer with AES in ECB mode, overwrites the save file and writes both
		/// quest files. The field order below defines the file format that LoadForDecrypt reads
		/// back.
		/// </summary>
		public static void SaveForEncrypt(bool isfree)
		{
			// Allocates only when no buffer is held. Bytes past the written fields keep whatever
			// the array held, which is zero for a fresh array.
			if(null==saveData)
				saveData = new byte[FILE_LEN];
			
			int i = 0;
			// Bytes 0 to 1023 hold saveData1 and bytes 1024 to 2047 hold saveData2. Both source
			// arrays must have at least 1024 entries.
			for(i = 0; i < 1024; i++)
			{
				saveData[i] = Constant.Instance.saveData1[i];
				saveData[i + 1024] = Constant.Instance.saveData2[i];
			}
			
			// From offset 2048, nine values are written as 8-byte little-endian longs: four kill
			// counters and then five user values. The fields that follow start at 2048 + 72 =
			// 2120.
			i = 2048;
            Int64ToByteSaveData(NPCMgr.InfantryKilled, ref i);
            Int64ToByteSaveData(NPCMgr.AircraftsDestroyed, ref i);
            Int64ToByteSaveData(NPCMgr.VehiclesDestroyed, ref i);
			Int64ToByteSaveData(NPCMgr.BuildingsDestroyed, ref i);

			// These int values are widened to long for storage. LoadForDecrypt narrows them back
			// to int, so the round trip is exact.
			Int64ToByteSaveData(Constant.Instance.userFreeAD, ref i);
            Int64ToByteSaveData(Constant.Instance.userBP, ref i);
            Int64ToByteSaveData(Constant.Instance.userM, ref i);
            Int64ToByteSaveData(Constant.Instance.userGold, ref i);
			Int64ToByteSaveData(Constant.Instance.userGroup, ref i);
			
			// Each char is cast to byte, which keeps only its low 8 bits. For example, 'A' becomes
			// 0x41. The field takes as many bytes as the string currently has, and no length is
			// stored, so the reader relies on the same string lengths.
			char[] arr = Constant.Instance.userAirplaneIdx.ToCharArray();
			for (int j = 0; j < arr.Length; j++)
			{
				saveData[i] = (byte)arr[j];
				i++;
			}

			arr = Constant.Instance.userUp.ToCharArray();
			for (int j = 0; j < arr.Length; j++)
			{
				saveData[i] = (byte)arr[j];
				i++;
			}
			
			// A single byte, placed between userUp and userMaxUp. It is the last field that the
			// old 3072-byte layout contains.
			saveData[i++] = Constant.Instance.CreateDB;

			// This string and everything after it exist only in the FILE_LEN layout.
			arr = Constant.Instance.userMaxUp.ToCharArray();
			for (int j = 0; j < arr.Length; j++)
			{
				saveData[i] = (byte)arr[j];
				i++;
			}

			// Copies exactly 1000 bytes, so Constant.Instance.data must hold at least 1000
			// entries.
			for(int j = 0; j < 1000; j++)
				saveData[i++] = Constant.Instance.data[j];

			// Each item count takes 4 little-endian bytes. The whole layout is 2120 bytes, plus
			// the lengths of the three strings, plus 1 + 1000 + 4 * userItems.Length, and it must
			// stay below 4096.
			for(int j = 0; j < Constant.Instance.userItems.Length; j++)
	  			Int32ToByte(Constant.Instance.userItems[j], ref saveData, ref i);

			// These logs appear only in development builds. They show the values that were just
			// packed.
			if (Debug.isDebugBuild)
			{
                Debug.Log("NPCMgr.InfantryKilled : " + NPCMgr.InfantryKilled);
				Debug.Log("NPCMgr.AircraftsDestroyed : " + NPCMgr.AircraftsDestroyed);
				Debug.Log("NPCMgr.VehiclesDestroyed : " + NPCMgr.VehiclesDestroyed);
				Debug.Log("NPCMgr.BuildingsDestroyed : " + NPCMgr.BuildingsDestroyed);
				Debug.Log("Constant.Instance.userFreeAD : " + Constant.Instance.userFreeAD);
				Debug.Log("Constant.Instance.userBP : " + Constant.Instance.userBP);
				Debug.Log("Constant.Instance.userM : " + Constant.Instance.userM);
				Debug.Log("Constant.Instance.userGold : " + Constant.Instance.userGold);
				Debug.Log("Constant.Instance.userGroup : " + Constant.Instance.userGroup);
				Debug.Log("Constant.Instance.userAirplaneIdx : " + Constant.Instance.userAirplaneIdx);
				Debug.Log("Constant.Instance.userUp : " + Constant.Instance.userUp);
			 	Debug.Log("Constant.Instance.CreateDB : " + Constant.Instance.CreateDB);
            }

            // Logs an error once the packed length reaches the buffer size. The error names the
            // save file.
            if (FILE_LEN <= i)
            {
                Debug.LogError("SAVE FILE ERROR!!  " + Constant.Instance.GET_LOCAL_SAVE_FILENAME());
            }

			// With PKCS7 padding, a 4096-byte input, which is an exact multiple of the 16-byte
			// block, gains one full padding block. The file is therefore 4112 bytes, which is why
			// the loader reads FILE_LEN + 16.
			saveData = Encrypt(saveData, KeyData());
			
			// FileMode.Create truncates an existing file, so a shorter ciphertext never leaves old
			// bytes behind.
			System.IO.FileStream s = System.IO.File.Open(Application.persistentDataPath + Constant.Instance.GET_LOCAL_SAVE_FILENAME(), System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
			s.Write(saveData, 0, saveData.Length);
			s.Close();
			s = null;
			
			// The quest and daily-quest files are rewritten on every save, so they always match
			// the moment of the main save.
			LocalQuestSave();
            LocalDailyQuestSave();
			
			// When isfree is false, saveData keeps the ciphertext rather than the plaintext.
			if(isfree)
				saveData = null;	
			
		}

		/// <summary>
		/// True when the local save file exists. LoadForDecrypt uses this to choose between loading
		/// and first-time initialisation.
		/// </summary>
		public static bool isSaveEncrypt()
		{
			return System.IO.File.Exists(Application.persistentDataPath + Constant.Instance.GET_LOCAL_SAVE_FILENAME());
		}

		/// <summary>
		/// Restores progress from the save. With isServer true, the caller must already have placed
		/// ciphertext in saveData, and only the progress arrays and kill counters are restored.
		/// Without a file or a server payload, it writes a fresh initial save.
		/// </summary>
		public static void LoadForDecrypt(bool isServer )
		{
			if(isSaveEncrypt() == true || isServer)
			{
				int i = 0;

				// isOldVersion starts true only when Application.version has exactly three
				// dot-separated parts, the first two are "1" and "0", and the third parses to a
				// number below 6. The local-file path below replaces this with a test on the file
				// length.
				string[] vers = UnityEngine.Application.version.Split('.');
				int latest = 0;
				bool isOldVersion = false;
				isOldVersion = 3 == vers.Length && "1" == vers[0] && "0" == vers[1] && int.TryParse( vers[ 2 ], out latest );
				isOldVersion = isOldVersion && latest < 6; // 버전 1.0.6 에 세이브파일의 구조가 변경됨

				if (!isServer)
				{					
					System.IO.FileStream fs = System.IO.File.Open(Application.persistentDataPath + Constant.Instance.GET_LOCAL_SAVE_FILENAME(), System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);

					// A file shorter than FILE_LEN is treated as the old layout. The buffer is
					// then sized from that layout's plaintext length.
					isOldVersion = ( int )fs.Length < FILE_LEN;
					int nFileLen = isOldVersion ? OLD_FILE_LEN : FILE_LEN;
                    
					// The extra 16 bytes hold the padding block that PKCS7 adds to a plaintext
					// that is a multiple of 16 bytes. This gives 4112 bytes for a current file and
					// 3088 bytes for an old one.
					if ( null == saveData )
						saveData = new byte[ nFileLen + 16 ];

					// A single Read call fills the buffer. When a buffer already existed, its own
					// length decides how many bytes are requested.
					fs.Read( saveData, 0, saveData.Length );
					fs.Close();
					fs = null;
				}

				// Decrypt strips the PKCS7 padding. The result is 4096 bytes for a current file
				// and 3072 bytes for an old file.
				saveData = Decrypt(saveData, KeyData());
            
				// Mirrors the save layout: bytes 0 to 1023 go into saveData1 and bytes 1024 to
				// 2047 into saveData2.
				for(i = 0; i < 1024; i ++)
				{
					Constant.Instance.saveData1[i] = saveData[i];
					Constant.Instance.saveData2[i] = saveData[i + 1024];
				}
				
				i = 2048;	// 에너미 킬 데이터

                // Reads the four counters in the same order SaveForEncrypt wrote them. Each call
                // advances i by 8.
                NPCMgr.InfantryKilled = LongAtOffsetSaveData(ref i);
                NPCMgr.AircraftsDestroyed = LongAtOffsetSaveData(ref i);
                NPCMgr.VehiclesDestroyed = LongAtOffsetSaveData(ref i);
                NPCMgr.BuildingsDestroyed = LongAtOffsetSaveData(ref i);
				// Server restores stop here. Currencies, strings and item counts stay at their
				// in-memory values.
				if (!isServer)
				{
					// Narrowed back from the 8-byte stored value. A stored value outside the int
					// range would wrap.
					Constant.Instance.userFreeAD = (int)LongAtOffsetSaveData(ref i);
					Constant.Instance.userBP = (int)LongAtOffsetSaveData(ref i);
					Constant.Instance.userM = (int)LongAtOffsetSaveData(ref i);
					Constant.Instance.userGold = (int)LongAtOffsetSaveData(ref i);
					Constant.Instance.userGroup = (int)LongAtOffsetSaveData(ref i);

					// The existing string serves as a length template. Its current length decides
					// how many bytes are read, so changing a default string length shifts every
					// later offset in old saves.
					char[] arr = Constant.Instance.userAirplaneIdx.ToCharArray();
					for (int j = 0; j < arr.Length; j++)
					{
						arr[j] = (char)saveData[i];
						i++;
					}
					Constant.Instance.userAirplaneIdx = new string(arr);

					arr = Constant.Instance.userUp.ToCharArray();
					for (int j = 0; j < arr.Length; j++)
					{
						arr[j] = (char)saveData[i];
						i++;
					}
					Constant.Instance.userUp = new string(arr);

					// Reads the single byte placed between userUp and userMaxUp.
					Constant.Instance.CreateDB = saveData[i++];

					// The old layout ends after CreateDB. For those files userMaxUp, data and
					// userItems keep their current in-memory values.
					if ( !isOldVersion )
					{
						arr = Constant.Instance.userMaxUp.ToCharArray();
						for (int j = 0; j < arr.Length; j++)
						{
							arr[j] = (char)saveData[i];
							i++;
						}
						Constant.Instance.userMaxUp = new string(arr);

						for(int j = 0; j < 1000; j++)
							Constant.Instance.data[j] = saveData[i++];

						// Uses the overload that reads directly from saveData rather than
						// currentByteArr. Each value takes 4 bytes.
						for(int j = 0; j < Constant.Instance.userItems.Length; j++)
						{
							Constant.Instance.userItems[j] = ByteToInt32(i, ref saveData);
							i += 4;
						}
					}
	
					// The quest files are loaded only on the local path, after the main save has
					// been applied.
					LocalQuestLoad();
	                LocalDailyQuestLoad();
				}

				if (Debug.isDebugBuild)
				{
                    Debug.Log("NPCMgr.InfantryKilled : " + NPCMgr.InfantryKilled);
					Debug.Log("NPCMgr.AircraftsDestroyed : " + NPCMgr.AircraftsDestroyed);
					Debug.Log("NPCMgr.VehiclesDestroyed : " + NPCMgr.VehiclesDestroyed);
					Debug.Log("NPCMgr.BuildingsDestroyed : " + NPCMgr.BuildingsDestroyed);
					Debug.Log("Constant.Instance.userFreeAD : " + Constant.Instance.userFreeAD);
					Debug.Log("Constant.Instance.userBP : " + Constant.Instance.userBP);
					Debug.Log("Constant.Instance.userM : " + Constant.Instance.userM);
					Debug.Log("Constant.Instance.userGold : " + Constant.Instance.userGold);
					Debug.Log("Constant.Instance.userGroup : " + Constant.Instance.userGroup);
					Debug.Log("Constant.Instance.userAirplaneIdx : " + Constant.Instance.userAirplaneIdx);
					Debug.Log("Constant.Instance.userUp : " + Constant.Instance.userUp);
					Debug.Log("Constant.Instance.CreateDB : " + Constant.Instance.CreateDB);
				}

				// Drops the decrypted buffer. The next save allocates a new array.
				saveData = null;
			}
			else
			{
				//	first init
                Constant.Instance.saveData1[0] = 4;
				// Without a save file, episode 0 of each group starts in state 4. Per
				// SaveCheckResult, this is the state in which easy-row completion is checked.
				Constant.Instance.saveData2[0] = 4;
				// Opens mission 0 of the easy row in each of 20 episodes. For episode 1 that is
				// slot 1 * 36 + 20 = 56.
				for (int ep = 0; ep < 20; ep++)
				{
					Constant.Instance.saveData1[ep * TableMgr.MISSION_MAX * 3 + 20] = 1;
					Constant.Instance.saveData2[ep * TableMgr.MISSION_MAX * 3 + 20] = 1;
				}

				// The counters are reset before the first save writes them.
				NPCMgr.InfantryKilled =0;
				NPCMgr.AircraftsDestroyed = 0;
				NPCMgr.VehiclesDestroyed =0;
				NPCMgr.BuildingsDestroyed = 0;
				// Creates the save file at once, so isSaveEncrypt is true on the next launch.
				SaveForEncrypt(true);
			}
		}
		
		/// <summary>
		/// Writes all settings to PlayerPrefs and flushes them. Setting "inited" to 1 makes later
		/// LoadForPrefs calls read these values instead of applying defaults.
		/// </summary>
		public static void SaveForPrefs()
		{
			PlayerPrefs.SetInt("inited", 1);
			PlayerPrefs.SetInt("language", (int)language);
			// The key is spelled "vivration" here and in LoadForPrefs. Both spellings must stay
			// identical, or the setting falls back to 0 on load.
			PlayerPrefs.SetInt("vivration", vibration);
			PlayerPrefs.SetInt("bgm", bgm);
			PlayerPrefs.SetInt("soundEffect", soundEffect);
			PlayerPrefs.SetInt("graphicsSetUp", graphicsSetUp);
			PlayerPrefs.SetInt("virtualPAD", virtualPAD);
			PlayerPrefs.SetInt("choice_camp_pop", choice_camp_pop);
			PlayerPrefs.SetInt("rating_pop", rating_pop);
			PlayerPrefs.Save();

            if (Debug.isDebugBuild)
            {
                Debug.Log("language : " + language);
                Debug.Log("vibration : " + vibration);
                Debug.Log("bgm : " + bgm);
                Debug.Log("soundEffect : " + soundEffect);
                Debug.Log("graphicsSetUp : " + graphicsSetUp);
                Debug.Log("virtualPAD : " + virtualPAD);
            }
		}

		/// <summary>
		/// Restores settings. After the first run it uses the stored values; on the first run it
		/// derives the language from the system and writes defaults.
		/// </summary>
		public static void LoadForPrefs()
		{
			// Read unconditionally. With no stored value, GetInt returns 0, which selects the
			// first fighter.
			MainPivot.selectIdx = PlayerPrefs.GetInt("Fighter");
			// The inited flag is 1 only after some SaveForPrefs call.
			if(1 == PlayerPrefs.GetInt("inited"))
			{
				// The stored int is cast to the enum without a range check. A stored 0 would
				// select no case in the getters, so they would return string.Empty.
				language = (TableMgr.Language)PlayerPrefs.GetInt("language");
				vibration = PlayerPrefs.GetInt("vivration");
				bgm = PlayerPrefs.GetInt("bgm");
				soundEffect = PlayerPrefs.GetInt("soundEffect");
				graphicsSetUp = PlayerPrefs.GetInt("graphicsSetUp");
				virtualPAD = PlayerPrefs.GetInt("virtualPAD");
				choice_camp_pop = PlayerPrefs.GetInt("choice_camp_pop");
				rating_pop = PlayerPrefs.GetInt("rating_pop");
				// The sound volume is raised to 1 only when sound effects are on. Otherwise the
				// NGUI volume is left as it was.
				if (TableMgr.soundEffect == 1)
				{
					NGUITools.soundVolume = 1.0f;
				}
			}
			else
			{
				// Each listed system language maps to the enum member of the same name, except
				// Thai, which maps to Temp.
				switch(Application.systemLanguage)
				{
				case SystemLanguage.Korean:
					language = Language.Korean;
					break;
				case SystemLanguage.English:
					language = Language.English;
					break;
				case SystemLanguage.Spanish:
					language = Language.Spanish;
					break;
				case SystemLanguage.Portuguese:
					language = Language.Portuguese;
					break;
				case SystemLanguage.Russian:
					language = Language.Russian;
					break;
				case SystemLanguage.French:
					language = Language.French;
					break;
				case SystemLanguage.German:
					language = Language.German;
					break;
				case SystemLanguage.Italian:
					language = Language.Italian;
					break;
				case SystemLanguage.Turkish:
					language = Language.Turkish;
					break;
				case SystemLanguage.Indonesian:
					language = Language.Indonesian;
					break;
				case SystemLanguage.Japanese:
					language = Language.Japanese;
					break;
				case SystemLanguage.Thai:
					language = Language.Temp;
					break;
				case SystemLanguage.Chinese:
					language = Language.Chinese;
					break;
				case SystemLanguage.Vietnamese:
					language = Language.Vietnamese;
					break;
				// Any system language not listed above falls back to English.
				default:
					language = Language.English;
					break;
				}
				
				vibration = 1;
				bgm = 1;
				soundEffect = 1;
				graphicsSetUp = 1;
				virtualPAD = 0;
				choice_camp_pop = 0;
				rating_pop = 0;
				
				// Persists the defaults and sets "inited", so this branch runs only once.
				SaveForPrefs();
			}

            if (Debug.isDebugBuild)
            {
                Debug.Log("language : " + language);
                Debug.Log("vibration : " + vibration);
                Debug.Log("bgm : " + bgm);
                Debug.Log("soundEffect : " + soundEffect);
                Debug.Log("graphicsSetUp : " + graphicsSetUp);
                Debug.Log("virtualPAD : " + virtualPAD);
            }
		}

		/// <summary>
		/// Fills fighter from the aFighter_Info resource, one row per non-header line. Returns at
		/// once if the list already has rows, so repeated calls never duplicate entries.
		/// </summary>
		public static void LoadFighter(bool _Crypt)
		{	
			// A non-empty list means the table is loaded. To reload, clear the list first.
			if (0 < fighter.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : fighter is already loaded");
				return;
			}

			// Resources.Load returns a text asset whose ToString gives the whole file text. A
			// missing resource yields null, and the ToString call then throws.
			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "aFighter_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				// With _Crypt true, each line is decrypted on its own, so the resource must hold
				// one encrypted line per table row.
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
                string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Fighter new_fighter = new Fighter();
					// Reads 85 columns in field order. Extra trailing columns are ignored, while a
					// missing column throws IndexOutOfRangeException and a non-numeric value
					// throws FormatException.
					new_fighter.Index                            =  int.Parse(Temp[idx++]         );
					new_fighter.Group                            = short.Parse(Temp[idx++]        );
					new_fighter.Model                            = 				  Temp[idx++]    ;
					new_fighter.Grade                            = short.Parse(Temp[idx++]        );
					new_fighter.HP                               =  int.Parse(Temp[idx++]         );
					new_fighter.TopSpeed                         =  int.Parse(Temp[idx++]		   );
					new_fighter.TurnRate                         =  int.Parse(Temp[idx++]         );
					new_fighter.Avoidability                     =  int.Parse(Temp[idx++]         );
					new_fighter.WingType                         = short.Parse(Temp[idx++]        );
					new_fighter.GunLoad                          = short.Parse(Temp[idx++]        );
					new_fighter.GunModel                         =			      Temp[idx++]    ;
					new_fighter.BulletLoad                       =  int.Parse(Temp[idx++]         );
					new_fighter.BulletAccuracy                   =  int.Parse(Temp[idx++]         );
					new_fighter.BulletDPower                     =  int.Parse(Temp[idx++]         );
					new_fighter.RateOfFire                       = short.Parse(Temp[idx++]        );
					new_fighter.BulletReloadTime                 = short.Parse(Temp[idx++]        );
					new_fighter.BulletRange                      =  int.Parse(Temp[idx++]         );
					new_fighter.BulletCost                       =  int.Parse(Temp[idx++]         );
					new_fighter.UnlockPriceType                  =  int.Parse(Temp[idx++]         );
					new_fighter.UnlockPriceValue                 =  int.Parse(Temp[idx++]         );
					new_fighter.FireModel                        =                 Temp[idx++]    ;
					new_fighter.FireLoad                         =  int.Parse(Temp[idx++]         );
					new_fighter.FireAccuracy                     =  int.Parse(Temp[idx++]         );
					new_fighter.FireDPower                       =  int.Parse(Temp[idx++]         );
					new_fighter.FireRateOfFire                   = short.Parse(Temp[idx++]        );
					new_fighter.FireReloadTime                   = short.Parse(Temp[idx++]        );
					new_fighter.FireRange                        =  int.Parse(Temp[idx++]         );
					new_fighter.FireCost                         =  int.Parse(Temp[idx++]         );
					new_fighter.BombModel                        =                 Temp[idx++]    ;
					new_fighter.BombLoad                         =  int.Parse(Temp[idx++]         );
					new_fighter.BombAccuracy                     =  int.Parse(Temp[idx++]         );
					new_fighter.BombDPower                       =  int.Parse(Temp[idx++]         );
					new_fighter.BombDRadius                      =  int.Parse(Temp[idx++]         );
					// Cool-time columns are divided by 1000 at load, so 1500 in the table becomes
					// 1.5.
					new_fighter.BombCoolTime                     =        float.Parse(Temp[idx++])/1000;
					new_fighter.BombCost                         = short.Parse(Temp[idx++]        );
					new_fighter.RocketModel                      =                 Temp[idx++]    ;
					new_fighter.RocketLoad                       = short.Parse(Temp[idx++]        );
					new_fighter.RocketAccuracy                   =  int.Parse(Temp[idx++]         );
					new_fighter.RocketDPower                     =  int.Parse(Temp[idx++]         );
					new_fighter.RocketDRadius                    =  int.Parse(Temp[idx++]         );
					new_fighter.RocketCoolTime                   =        float.Parse(Temp[idx++])/1000;
					new_fighter.RocketRange                      =  int.Parse(Temp[idx++]         );
					new_fighter.RocketCost                       =  int.Parse(Temp[idx++]         );
					new_fighter.FlechetteLoad                    =  int.Parse(Temp[idx++]         );
					new_fighter.FlechAccuracy                    =  int.Parse(Temp[idx++]         ); 
					new_fighter.FlechDPower                      =  int.Parse(Temp[idx++]         );
					new_fighter.FlechDRadius                     =  int.Parse(Temp[idx++]         );
					new_fighter.FlechCoolTime                    =        float.Parse(Temp[idx++])/1000;
					new_fighter.FlechCost                        =  int.Parse(Temp[idx++]         );
					new_fighter.GunFireEffect                    = short.Parse(Temp[idx++]        );
					new_fighter.GunBulletEffect                  = short.Parse(Temp[idx++]        );
					new_fighter.GunFireSound                     = short.Parse(Temp[idx++]        );
					new_fighter.GunBulletSound                   = short.Parse(Temp[idx++]        );  
					new_fighter.FireBulletEffect                 = short.Parse(Temp[idx++]        );
					new_fighter.FireFireEffect                   = short.Parse(Temp[idx++]        );
					new_fighter.FireFireSound                    = short.Parse(Temp[idx++]        );
					new_fighter.FireBulletSound                  = short.Parse(Temp[idx++]        );
					new_fighter.RocketFireEffect                 = short.Parse(Temp[idx++]        );
					new_fighter.RocketBulletEffect               = short.Parse(Temp[idx++]        );
					new_fighter.RocketHitEffect                  = short.Parse(Temp[idx++]        );
					new_fighter.RocketFireSound                  = short.Parse(Temp[idx++]        );
					new_fighter.RocketBulletSound                = short.Parse(Temp[idx++]        );
					new_fighter.RocketHitSound                   = short.Parse(Temp[idx++]        );
					new_fighter.BombFireEffect                   = short.Parse(Temp[idx++]        );
					new_fighter.BombBulletEffect                 = short.Parse(Temp[idx++]        );
					new_fighter.BombHitEffect                    = short.Parse(Temp[idx++]        );
					new_fighter.BombFireSound                    = short.Parse(Temp[idx++]        );
					new_fighter.BombBulletSound                  = short.Parse(Temp[idx++]        );
					new_fighter.BombHitSound                     = short.Parse(Temp[idx++]        );
					new_fighter.TopSpeedUI                       = short.Parse(Temp[idx++]        );
					new_fighter.MaxHp                            = short.Parse(Temp[idx++]        );
					new_fighter.MaxTopSpeed                      = short.Parse(Temp[idx++]        );
					new_fighter.MaxBulletLoad                    = short.Parse(Temp[idx++]        );
					new_fighter.MaxBulletDPower                  = short.Parse(Temp[idx++]        );
					new_fighter.MaxRocketLoad                    = short.Parse(Temp[idx++]        );
					new_fighter.MaxRocketDPower                  = short.Parse(Temp[idx++]        );
					new_fighter.MaxRocketDRadius                 = short.Parse(Temp[idx++]        );
					new_fighter.MaxBombLoad                      = short.Parse(Temp[idx++]        );
					new_fighter.MaxBombDPower                    = short.Parse(Temp[idx++]        );
					new_fighter.MaxBombDRadius                   = short.Parse(Temp[idx++]        );
					new_fighter.MaxFireLoad                      = short.Parse(Temp[idx++]        );
					new_fighter.MaxFireDPower                    = short.Parse(Temp[idx++]        );
					new_fighter.MaxFireRateOfFire                = short.Parse(Temp[idx++]        );
					new_fighter.MaxFireReloadTime                = short.Parse(Temp[idx++]        );
					new_fighter.MaxResearch                     = short.Parse(Temp[idx++]        );
					
					fighter.Add(new_fighter);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		/// <summary>
		/// Fills fighterReinforce from aFighterReinforce_Info, reading 49 columns per row in field
		/// order. Like the other loaders, it returns immediately once the list has rows.
		/// </summary>
		public static void LoadFighterReinforce(bool _Crypt)
		{	
			if (0 < fighterReinforce.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : FighterReinforce is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "aFighterReinforce_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					FighterReinforce new_FR = new FighterReinforce();

					new_FR.ItemID                      =  int.Parse(Temp[idx++]);
					new_FR.Fee                          =  short.Parse(Temp[idx++]);
					new_FR.RType                        =  short.Parse(Temp[idx++]);
					new_FR.RLevel                       =  int.Parse(Temp[idx++]);
					new_FR.HP                           =  int.Parse(Temp[idx++]);
					new_FR.TopSpeed                     =  int.Parse(Temp[idx++]);
					new_FR.TurnRate                     =  short.Parse(Temp[idx++]);
					new_FR.Avoidability                 =  short.Parse(Temp[idx++]);
					new_FR.WingType                     =  short.Parse(Temp[idx++]);
					new_FR.GunLoad                      =  short.Parse(Temp[idx++]);
					new_FR.GunModel                     =   Temp[idx++];
					new_FR.BulletLoad                   =  int.Parse(Temp[idx++]);
					new_FR.BulletAccuracy               =  int.Parse(Temp[idx++]);
					new_FR.BulletDPower                 =  int.Parse(Temp[idx++]);
					new_FR.RateOfFire                   =  int.Parse(Temp[idx++]);
					new_FR.BulletReloadTime             =  int.Parse(Temp[idx++]);
					new_FR.BulletRange                  =  int.Parse(Temp[idx++]);
					new_FR.BulletCost                   =  int.Parse(Temp[idx++]);
					// The model columns here are parsed as integers, so the table must hold
					// numbers in those columns, unlike in aFighter_Info.
					new_FR.FireModel                    =  int.Parse(Temp[idx++]);
					new_FR.FireLoad                     =  int.Parse(Temp[idx++]);
					new_FR.FireAccuracy                 =  int.Parse(Temp[idx++]);
					new_FR.FireDPower                   =  int.Parse(Temp[idx++]);
					new_FR.FireRateOfFire               =  int.Parse(Temp[idx++]);
					new_FR.FireReloadTime               =  int.Parse(Temp[idx++]);
					new_FR.FireRange                    =  int.Parse(Temp[idx++]);
					new_FR.FireCost                     =  int.Parse(Temp[idx++]);
					new_FR.BombModel                    =  int.Parse(Temp[idx++]);
					new_FR.BombLoad                     =  int.Parse(Temp[idx++]);
					new_FR.BombAccuracy                 =  int.Parse(Temp[idx++]);
					new_FR.BombDPower                   =  int.Parse(Temp[idx++]);
					new_FR.BombDRadius                  =  int.Parse(Temp[idx++]);
					new_FR.BombCoolTime                 =  float.Parse(Temp[idx++])/1000;
					new_FR.BombRange                    =  int.Parse(Temp[idx++]);
					new_FR.BombCost                     =  int.Parse(Temp[idx++]);
					new_FR.RocketModel                  =  int.Parse(Temp[idx++]);
					new_FR.RocketLoad                   =  int.Parse(Temp[idx++]);
					new_FR.RocketAccuracy               =  int.Parse(Temp[idx++]);
					new_FR.RocketDPower                 =  int.Parse(Temp[idx++]);
					new_FR.RocketDRadius                =  int.Parse(Temp[idx++]);
					new_FR.RocketCoolTime               =  float.Parse(Temp[idx++])/1000;
					new_FR.RocketRange                  =  int.Parse(Temp[idx++]);
					new_FR.RocketCost                   =  int.Parse(Temp[idx++]);
					new_FR.FlechetteLoad                =  int.Parse(Temp[idx++]);
					new_FR.FlechAccuracy                =  int.Parse(Temp[idx++]);
					new_FR.FlechDPower                  =  int.Parse(Temp[idx++]);
					new_FR.FlechDRadius                 =  int.Parse(Temp[idx++]);
					new_FR.FlechRange                   =  int.Parse(Temp[idx++]);
					new_FR.FlechCoolTime                =  float.Parse(Temp[idx++])/1000;
					new_FR.FlechCost                    =  int.Parse(Temp[idx++]);

					fighterReinforce.Add(new_FR);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		/// <summary>
		/// Fills npc from bNPC_Info, reading 28 columns per row. Both weapon cool times and
		/// SplashTime are divided by 1000.
		/// </summary>
		public static void LoadNPC(bool _Crypt)
		{	
			if (0 < npc.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : npc is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "bNPC_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					NPC new_npc = new NPC();
					new_npc.Index                   =    int.Parse(Temp[idx++]);
					new_npc.UnitName                =                  Temp[idx++];
					new_npc.Class                   =  short.Parse(Temp[idx++]);
					new_npc.Group                   =  short.Parse(Temp[idx++]);
					new_npc.Location                =  short.Parse(Temp[idx++]);
					new_npc.HP                      =    int.Parse(Temp[idx++]);
					new_npc.MoveSpeed               =    int.Parse(Temp[idx++]);
					new_npc.Weapon1                 =  short.Parse(Temp[idx++]);
					new_npc.Weapon2                 =    int.Parse(Temp[idx++]);
					new_npc.W1Accuracy              =    int.Parse(Temp[idx++]);
					new_npc.W1DPower                =    int.Parse(Temp[idx++]);
					new_npc.W1DRadius               =    int.Parse(Temp[idx++]);
					new_npc.W1RateOfFire            =    int.Parse(Temp[idx++]);
					new_npc.W1CoolTime              = float.Parse(Temp[idx++])/1000;
					new_npc.W1Range                 =    int.Parse(Temp[idx++]);
					new_npc.W2Accuracy              =    int.Parse(Temp[idx++]);
					new_npc.W2DPower                =    int.Parse(Temp[idx++]);
					new_npc.W2DRadius               =    int.Parse(Temp[idx++]);
					new_npc.W2RateOfFire            =    int.Parse(Temp[idx++]);
					new_npc.W2CoolTime              = float.Parse(Temp[idx++])/1000;
					new_npc.W2Range                 =    int.Parse(Temp[idx++]);
					new_npc.DScore                  =    int.Parse(Temp[idx++]);
					new_npc.DieEffect               =  short.Parse(Temp[idx++]);
					new_npc.DieSound                =  short.Parse(Temp[idx++]);
					new_npc.AfterEffect             =  short.Parse(Temp[idx++]);
					new_npc.SplashDamage            =    int.Parse(Temp[idx++]);
					new_npc.SplashRadius            =    int.Parse(Temp[idx++]);
					new_npc.SplashTime              = float.Parse(Temp[idx++])/1000;

					npc.Add(new_npc);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		/// <summary>
		/// Fills npcWeapon from bNPC_Weapon_Info. Each row has 7 columns, and the second one is
		/// read past without being stored.
		/// </summary>
		public static void LoadNPCWeapon(bool _Crypt)
		{	
			if (0 < npcWeapon.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : NPC_Weapon is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "bNPC_Weapon_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					NPC_Weapon new_npcWeapon = new NPC_Weapon();
					new_npcWeapon.Index             =    int.Parse(Temp[idx++]);
					// Skips the name column. The columns after it shift by one.
					idx++;	// name
					new_npcWeapon.AttackDirection   =  short.Parse(Temp[idx++]);
					new_npcWeapon.FireEffectLink    =  short.Parse(Temp[idx++]);
					new_npcWeapon.BulletEffect      =  short.Parse(Temp[idx++]);
					new_npcWeapon.FireSound         =  short.Parse(Temp[idx++]);
					new_npcWeapon.BulletSound       =  short.Parse(Temp[idx++]);

					npcWeapon.Add(new_npcWeapon);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		/// <summary>
		/// Fills episode from Episode_Info. Each row has 7 numeric columns, then 15 title columns
		/// in the order of the Language enum.
		/// </summary>
		public static void LoadEpisode(bool _Crypt)
		{	
			if (0 < episode.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : Episode is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "Episode_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Episode new_episode = new Episode();
					new_episode.Index                       =    int.Parse(Temp[idx++]);
					new_episode.EpiGroup                    =  short.Parse(Temp[idx++]);
					new_episode.EpisodeNo                   =  short.Parse(Temp[idx++]);
					new_episode.PreEpisode                  =  short.Parse(Temp[idx++]);
					new_episode.AccessFee_Gold              =    int.Parse(Temp[idx++]);
					new_episode.AccessFee_M                 =    int.Parse(Temp[idx++]);
					new_episode.AccessFee_Ad                =    int.Parse(Temp[idx++]);
					new_episode.EpiTitle_Korean             =                  Temp[idx++];
					new_episode.EpiTitle_English            =                  Temp[idx++];
					new_episode.EpiTitle_Spanish            =                  Temp[idx++];
					new_episode.EpiTitle_Portuguese         =                  Temp[idx++];
					new_episode.EpiTitle_Russian            =                  Temp[idx++];
					new_episode.EpiTitle_French             =                  Temp[idx++];
					new_episode.EpiTitle_German             =                  Temp[idx++];
					new_episode.EpiTitle_Italian            =                  Temp[idx++];
					new_episode.EpiTitle_Turkish            =                  Temp[idx++];
					new_episode.EpiTitle_Indonesian         =                  Temp[idx++];
					new_episode.EpiTitle_Japanese           =                  Temp[idx++];
					// The Thai column sits between Japanese and Chinese, matching the position of
					// Temp in the enum.
					new_episode.EpiTitle_Thai               =                  Temp[idx++];
					new_episode.EpiTitle_Chinese            =                  Temp[idx++];
					new_episode.EpiTitle_Vietnamese         =                  Temp[idx++];
					new_episode.EpiTitle_Hindi              =                  Temp[idx++];
					
					episode.Add(new_episode);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		/// <summary>
		/// Fills mission from epMission_Info. Each row has 51 fixed columns plus one column per
		/// entry of Items (3), so 54 in all.
		/// </summary>
		public static void LoadMission(bool _Crypt)
		{	
			if (0 < mission.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : Mission is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "epMission_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Mission new_mission = new Mission();
					new_mission.Index                   = int.Parse(Temp[idx++]);
					new_mission.EpisodeNo               = short.Parse(Temp[idx++]);
					new_mission.MissionNo               = short.Parse(Temp[idx++]);
					// Kept as the raw text of the column. Nothing here splits or parses it.
					new_mission.NextMission             =                    Temp[idx++];
					new_mission.DifficultyLevel         = short.Parse(Temp[idx++]);
					new_mission.AccessFee_M             = int.Parse(Temp[idx++]);
					new_mission.ClearRewardG1           = int.Parse(Temp[idx++]);
					new_mission.ClearRewardM1           = int.Parse(Temp[idx++]);
					new_mission.ClearRewardStar1        = int.Parse(Temp[idx++]);
					new_mission.FailPenaltyStar1        = int.Parse(Temp[idx++]);
					new_mission.LimitedTime             = int.Parse(Temp[idx++]);
					new_mission.Move_OnOff              = short.Parse(Temp[idx++]);
					new_mission.Move_TotalPoint         = int.Parse(Temp[idx++]);
					new_mission.Move_SucCondition       = int.Parse(Temp[idx++]);
					new_mission.Kill_OnOff              = short.Parse(Temp[idx++]);
					// Group and HP target columns stay as strings. Any list inside them must avoid
					// commas, because the line is split on ','.
					new_mission.Kill_TgGroup1           =                    Temp[idx++];
					new_mission.Kill_TgGroup1HP         =                    Temp[idx++];
					new_mission.Kill_TotalTarget1       = int.Parse(Temp[idx++]);  
					new_mission.Kill_SucCondition1      = int.Parse(Temp[idx++]);
					new_mission.Kill_TgGroup2           =                    Temp[idx++];
					new_mission.Kill_TgGroup2HP         =                    Temp[idx++];
					new_mission.Kill_TotalTarget2       = int.Parse(Temp[idx++]);  
					new_mission.Kill_SucCondition2      = int.Parse(Temp[idx++]);
					new_mission.Kill_TgGroup3           =                    Temp[idx++];
					new_mission.Kill_TgGroup3HP         =                    Temp[idx++];
					new_mission.Kill_TotalTarget3       = int.Parse(Temp[idx++]);  
					new_mission.Kill_SucCondition3      = int.Parse(Temp[idx++]);
					new_mission.Score_OnOff             = short.Parse(Temp[idx++]);
					new_mission.Score_SucCondition      = int.Parse(Temp[idx++]);
					new_mission.Protect_OnOff           = short.Parse(Temp[idx++]);
					new_mission.Protect_TgGroup1        =                    Temp[idx++];
					new_mission.Protect_TgGroup1HP      =                    Temp[idx++];
					new_mission.Protect_TotalTarget1    = int.Parse(Temp[idx++]);  
					new_mission.Protect_SucCondition1   = int.Parse(Temp[idx++]);
					new_mission.Protect_TgGroup2        =                    Temp[idx++];
					new_mission.Protect_TgGroup2HP      =                    Temp[idx++];
					new_mission.Protect_TotalTarget2    = int.Parse(Temp[idx++]);  
					new_mission.Protect_SucCondition2   = int.Parse(Temp[idx++]);
					new_mission.Protect_TgGroup3        =                    Temp[idx++];
					new_mission.Protect_TgGroup3HP      =                    Temp[idx++];
					new_mission.Protect_TotalTarget3    = int.Parse(Temp[idx++]);  
					new_mission.Protect_SucCondition3   = int.Parse(Temp[idx++]);
					new_mission.Mission_Text            = int.Parse(Temp[idx++]);
					new_mission.Mission_Spot            = int.Parse(Temp[idx++]);
					new_mission.Mission_Terrain         = int.Parse(Temp[idx++]);
					new_mission.Mission_MiniTerrain     =                    Temp[idx++];
					new_mission.DropItem_ItemIndex      =                    Temp[idx++];
					new_mission.DropItem_Count          =                    Temp[idx++];
					new_mission.DropItem_NPC            =                    Temp[idx++];
					new_mission.Mission_skybox			= short.Parse(Temp[idx++]);
					new_mission.Reward_Gacha   			= short.Parse(Temp[idx++]);
					// Each Items entry takes one more column. Enlarging the array makes the loader
					// expect more columns.
					for(int i = 0; i < new_mission.Items.Length; i++)
					{
						new_mission.Items[i] = int.Parse(Temp[idx++]);

					}





					mission.Add(new_mission);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		/// <summary>
		/// One row of epMission_Text. It has nine text fields per language, 15 languages in enum
		/// order, with Temp mapped to Thai.
		/// </summary>
		public class Mission_Text
		{
			public int Index;
			public string MissOrder_Korean;
			public string MissTitle_Korean;
			public string MissStory_Korean;
			public string MissDesc_Korean;
			public string MissClear1_Korean;
			public string MissClear2_Korean;
			public string MissClear3_Korean;
			public string MissClear4_Korean;
			public string MissClear5_Korean;
			public string MissOrder_English;
			public string MissTitle_English;
			public string MissStory_English;
			public string MissDesc_English;
			public string MissClear1_English;
			public string MissClear2_English;
			public string MissClear3_English;
			public string MissClear4_English;
			public string MissClear5_English;
			public string MissOrder_Spanish;
			public string MissTitle_Spanish;
			public string MissStory_Spanish;
			public string MissDesc_Spanish;
			public string MissClear1_Spanish;
			public string MissClear2_Spanish;
			public string MissClear3_Spanish;
			public string MissClear4_Spanish;
			public string MissClear5_Spanish;
			public string MissOrder_Portuguese;
			public string MissTitle_Portuguese;
			public string MissStory_Portuguese;
			public string MissDesc_Portuguese;
			public string MissClear1_Portuguese;
			public string MissClear2_Portuguese;
			public string MissClear3_Portuguese;
			public string MissClear4_Portuguese;
			public string MissClear5_Portuguese;
			public string MissOrder_Russian;
			public string MissTitle_Russian;
			public string MissStory_Russian;
			public string MissDesc_Russian;
			public string MissClear1_Russian;
			public string MissClear2_Russian;
			public string MissClear3_Russian;
			public string MissClear4_Russian;
			public string MissClear5_Russian;
			public string MissOrder_French;
			public string MissTitle_French;
			public string MissStory_French;
			public string MissDesc_French;
			public string MissClear1_French;
			public string MissClear2_French;
			public string MissClear3_French;
			public string MissClear4_French;
			public string MissClear5_French;
			public string MissOrder_German;
			public string MissTitle_German;
			public string MissStory_German;
			public string MissDesc_German;
			public string MissClear1_German;
			public string MissClear2_German;
			public string MissClear3_German;
			public string MissClear4_German;
			public string MissClear5_German;
			public string MissOrder_Italian;
			public string MissTitle_Italian;
			public string MissStory_Italian;
			public string MissDesc_Italian;
			public string MissClear1_Italian;
			public string MissClear2_Italian;
			public string MissClear3_Italian;
			public string MissClear4_Italian;
			public string MissClear5_Italian;
			public string MissOrder_Turkish;
			public string MissTitle_Turkish;
			public string MissStory_Turkish;
			public string MissDesc_Turkish;
			public string MissClear1_Turkish;
			public string MissClear2_Turkish;
			public string MissClear3_Turkish;
			public string MissClear4_Turkish;
			public string MissClear5_Turkish;
			public string MissOrder_Indonesian;
			public string MissTitle_Indonesian;
			public string MissStory_Indonesian;
			public string MissDesc_Indonesian;
			public string MissClear1_Indonesian;
			public string MissClear2_Indonesian;
			public string MissClear3_Indonesian;
			public string MissClear4_Indonesian;
			public string MissClear5_Indonesian;
			public string MissOrder_Japanese;
			public string MissTitle_Japanese;
			public string MissStory_Japanese;
			public string MissDesc_Japanese;
			public string MissClear1_Japanese;
			public string MissClear2_Japanese;
			public string MissClear3_Japanese;
			public string MissClear4_Japanese;
			public string MissClear5_Japanese;
			public string MissOrder_Thai;
			public string MissTitle_Thai;
			public string MissStory_Thai;
			public string MissDesc_Thai;
			public string MissClear1_Thai;
			public string MissClear2_Thai;
			public string MissClear3_Thai;
			public string MissClear4_Thai;
			public string MissClear5_Thai;
			public string MissOrder_Chinese;
			public string MissTitle_Chinese;
			public string MissStory_Chinese;
			public string MissDesc_Chinese;
			public string MissClear1_Chinese;
			public string MissClear2_Chinese;
			public string MissClear3_Chinese;
			public string MissClear4_Chinese;
			public string MissClear5_Chinese;
			public string MissOrder_Vietnamese;
			public string MissTitle_Vietnamese;
			public string MissStory_Vietnamese;
			public string MissDesc_Vietnamese;
			public string MissClear1_Vietnamese;
			public string MissClear2_Vietnamese;
			public string MissClear3_Vietnamese;
			public string MissClear4_Vietnamese;
			public string MissClear5_Vietnamese;
			public string MissOrder_Hindi;
			public string MissTitle_Hindi;
			public string MissStory_Hindi;
			public string MissDesc_Hindi;
			public string MissClear1_Hindi;
			public string MissClear2_Hindi;
			public string MissClear3_Hindi;
			public string MissClear4_Hindi;
			public string MissClear5_Hindi;
		};

		/// <summary>
		/// Mission text rows in file order. The MissionText_ getters index this list by position
		/// and check the range first.
		/// </summary>
		public static List<Mission_Text> mission_text = new List<Mission_Text>();

		/// <summary>
		/// Fills mission_text from epMission_Text: an Index column followed by 135 text columns, 9
		/// per language. Because lines are split on ',', no text cell may contain a comma.
		/// </summary>
		public static void LoadMissionText(bool _Crypt)
		{	
			if (0 < mission_text.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : mission_text is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "epMission_Text").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Mission_Text new_missiontext = new Mission_Text();
					new_missiontext.Index                        =  int.Parse(Temp[idx++]);
					new_missiontext.MissOrder_Korean           =                Temp[idx++];
					new_missiontext.MissTitle_Korean           =                Temp[idx++];
					new_missiontext.MissStory_Korean           =                Temp[idx++];
					new_missiontext.MissDesc_Korean            =                Temp[idx++];
					new_missiontext.MissClear1_Korean          =                Temp[idx++];
					new_missiontext.MissClear2_Korean          =                Temp[idx++];
					new_missiontext.MissClear3_Korean          =                Temp[idx++];
					new_missiontext.MissClear4_Korean          =                Temp[idx++];
					new_missiontext.MissClear5_Korean          =                Temp[idx++];
					new_missiontext.MissOrder_English           =                Temp[idx++];
					new_missiontext.MissTitle_English          =                Temp[idx++];
					new_missiontext.MissStory_English          =                Temp[idx++];
					new_missiontext.MissDesc_English           =                Temp[idx++];
					new_missiontext.MissClear1_English         =                Temp[idx++];
					new_missiontext.MissClear2_English         =                Temp[idx++];
					new_missiontext.MissClear3_English         =                Temp[idx++];
					new_missiontext.MissClear4_English         =                Temp[idx++];
					new_missiontext.MissClear5_English         =                Temp[idx++];
					new_missiontext.MissOrder_Spanish         =                Temp[idx++];
					new_missiontext.MissTitle_Spanish         =                Temp[idx++];
					new_missiontext.MissStory_Spanish         =                Temp[idx++];
					new_missiontext.MissDesc_Spanish          =                Temp[idx++];
					new_missiontext.MissClear1_Spanish        =                Temp[idx++];
					new_missiontext.MissClear2_Spanish        =                Temp[idx++];
					new_missiontext.MissClear3_Spanish        =                Temp[idx++];
					new_missiontext.MissClear4_Spanish        =                Temp[idx++];
					new_missiontext.MissClear5_Spanish        =                Temp[idx++];
					new_missiontext.MissOrder_Portuguese         =                Temp[idx++];
					new_missiontext.MissTitle_Portuguese         =                Temp[idx++];
					new_missiontext.MissStory_Portuguese         =                Temp[idx++];
					new_missiontext.MissDesc_Portuguese          =                Temp[idx++];
					new_missiontext.MissClear1_Portuguese        =                Temp[idx++];
					new_missiontext.MissClear2_Portuguese        =                Temp[idx++];
					new_missiontext.MissClear3_Portuguese        =                Temp[idx++];
					new_missiontext.MissClear4_Portuguese        =                Temp[idx++];
					new_missiontext.MissClear5_Portuguese        =                Temp[idx++];
					new_missiontext.MissOrder_Russian         =                Temp[idx++];
					new_missiontext.MissTitle_Russian         =                Temp[idx++];
					new_missiontext.MissStory_Russian         =                Temp[idx++];
					new_missiontext.MissDesc_Russian          =                Temp[idx++];
					new_missiontext.MissClear1_Russian        =                Temp[idx++];
					new_missiontext.MissClear2_Russian        =                Temp[idx++];
					new_missiontext.MissClear3_Russian        =                Temp[idx++];
					new_missiontext.MissClear4_Russian        =                Temp[idx++];
					new_missiontext.MissClear5_Russian        =                Temp[idx++];
					new_missiontext.MissOrder_French         =                Temp[idx++];
					new_missiontext.MissTitle_French         =                Temp[idx++];
					new_missiontext.MissStory_French         =                Temp[idx++];
					new_missiontext.MissDesc_French          =                Temp[idx++];
					new_missiontext.MissClear1_French        =                Temp[idx++];
					new_missiontext.MissClear2_French        =                Temp[idx++];
					new_missiontext.MissClear3_French        =                Temp[idx++];
					new_missiontext.MissClear4_French        =                Temp[idx++];
					new_missiontext.MissClear5_French        =                Temp[idx++];
					new_missiontext.MissOrder_German         =                Temp[idx++];
					new_missiontext.MissTitle_German         =                Temp[idx++];
					new_missiontext.MissStory_German         =                Temp[idx++];
					new_missiontext.MissDesc_German          =                Temp[idx++];
					new_missiontext.MissClear1_German        =                Temp[idx++];
					new_missiontext.MissClear2_German        =                Temp[idx++];
					new_missiontext.MissClear3_German        =                Temp[idx++];
					new_missiontext.MissClear4_German        =                Temp[idx++];
					new_missiontext.MissClear5_German        =                Temp[idx++];
					new_missiontext.MissOrder_Italian        =                Temp[idx++];
					new_missiontext.MissTitle_Italian        =                Temp[idx++];
					new_missiontext.MissStory_Italian        =                Temp[idx++];
					new_missiontext.MissDesc_Italian         =                Temp[idx++];
					new_missiontext.MissClear1_Italian       =                Temp[idx++];
					new_missiontext.MissClear2_Italian       =                Temp[idx++];
					new_missiontext.MissClear3_Italian       =                Temp[idx++];
					new_missiontext.MissClear4_Italian       =                Temp[idx++];
					new_missiontext.MissClear5_Italian       =                Temp[idx++];
					new_missiontext.MissOrder_Turkish        =                Temp[idx++];
					new_missiontext.MissTitle_Turkish        =                Temp[idx++];
					new_missiontext.MissStory_Turkish        =                Temp[idx++];
					new_missiontext.MissDesc_Turkish         =                Temp[idx++];
					new_missiontext.MissClear1_Turkish       =                Temp[idx++];
					new_missiontext.MissClear2_Turkish       =                Temp[idx++];
					new_missiontext.MissClear3_Turkish       =                Temp[idx++];
					new_missiontext.MissClear4_Turkish       =                Temp[idx++];
					new_missiontext.MissClear5_Turkish       =                Temp[idx++];
					new_missiontext.MissOrder_Indonesian        =                Temp[idx++];
					new_missiontext.MissTitle_Indonesian        =                Temp[idx++];
					new_missiontext.MissStory_Indonesian        =                Temp[idx++];
					new_missiontext.MissDesc_Indonesian         =                Temp[idx++];
					new_missiontext.MissClear1_Indonesian       =                Temp[idx++];
					new_missiontext.MissClear2_Indonesian       =                Temp[idx++];
					new_missiontext.MissClear3_Indonesian       =                Temp[idx++];
					new_missiontext.MissClear4_Indonesian       =                Temp[idx++];
					new_missiontext.MissClear5_Indonesian       =                Temp[idx++];
					new_missiontext.MissOrder_Japanese         =                Temp[idx++];
					new_missiontext.MissTitle_Japanese         =                Temp[idx++];
					new_missiontext.MissStory_Japanese         =                Temp[idx++];
					new_missiontext.MissDesc_Japanese          =                Temp[idx++];
					new_missiontext.MissClear1_Japanese        =                Temp[idx++];
					new_missiontext.MissClear2_Japanese        =                Temp[idx++];
					new_missiontext.MissClear3_Japanese        =                Temp[idx++];
					new_missiontext.MissClear4_Japanese        =                Temp[idx++];
					new_missiontext.MissClear5_Japanese        =                Temp[idx++];
					new_missiontext.MissOrder_Thai         =                Temp[idx++];
					new_missiontext.MissTitle_Thai         =                Temp[idx++];
					new_missiontext.MissStory_Thai         =                Temp[idx++];
					new_missiontext.MissDesc_Thai          =                Temp[idx++];
					new_missiontext.MissClear1_Thai        =                Temp[idx++];
					new_missiontext.MissClear2_Thai        =                Temp[idx++];
					new_missiontext.MissClear3_Thai        =                Temp[idx++];
					new_missiontext.MissClear4_Thai        =                Temp[idx++];
					new_missiontext.MissClear5_Thai        =                Temp[idx++];
					new_missiontext.MissOrder_Chinese         =                Temp[idx++];
					new_missiontext.MissTitle_Chinese         =                Temp[idx++];
					new_missiontext.MissStory_Chinese         =                Temp[idx++];
					new_missiontext.MissDesc_Chinese          =                Temp[idx++];
					new_missiontext.MissClear1_Chinese        =                Temp[idx++];
					new_missiontext.MissClear2_Chinese        =                Temp[idx++];
					new_missiontext.MissClear3_Chinese        =                Temp[idx++];
					new_missiontext.MissClear4_Chinese        =                Temp[idx++];
					new_missiontext.MissClear5_Chinese        =                Temp[idx++];
					new_missiontext.MissOrder_Vietnamese         =                Temp[idx++];
					new_missiontext.MissTitle_Vietnamese         =                Temp[idx++];
					new_missiontext.MissStory_Vietnamese         =                Temp[idx++];
					new_missiontext.MissDesc_Vietnamese          =                Temp[idx++];
					new_missiontext.MissClear1_Vietnamese        =                Temp[idx++];
					new_missiontext.MissClear2_Vietnamese        =                Temp[idx++];
					new_missiontext.MissClear3_Vietnamese        =                Temp[idx++];
					new_missiontext.MissClear4_Vietnamese        =                Temp[idx++];
					new_missiontext.MissClear5_Vietnamese        =                Temp[idx++];
					new_missiontext.MissOrder_Hindi         =                Temp[idx++];
					new_missiontext.MissTitle_Hindi         =                Temp[idx++];
					new_missiontext.MissStory_Hindi         =                Temp[idx++];
					new_missiontext.MissDesc_Hindi          =                Temp[idx++];
					new_missiontext.MissClear1_Hindi        =                Temp[idx++];
					new_missiontext.MissClear2_Hindi        =                Temp[idx++];
					new_missiontext.MissClear3_Hindi        =                Temp[idx++];
					new_missiontext.MissClear4_Hindi        =                Temp[idx++];
					new_missiontext.MissClear5_Hindi        =                Temp[idx++];

					mission_text.Add(new_missiontext);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		/// <summary>
		/// Returns the order line for the current language. An idx outside 0 to Count - 1 returns
		/// string.Empty instead of throwing.
		/// </summary>
		public static string MissionText_MissOrder(int idx)
		{
			if(null==text_ui){
				LoadTextUI(true);
			}
			if(0 <= idx && idx < mission_text.Count )
			{
				switch(language)
				{
				case Language.Korean:     return mission_text[idx].MissOrder_Korean;
				case Language.English:    return mission_text[idx].MissOrder_English;
				case Language.Spanish:    return mission_text[idx].MissOrder_Spanish;
				case Language.Portuguese: return mission_text[idx].MissOrder_Portuguese;
				case Language.Russian:    return mission_text[idx].MissOrder_Russian;
				case Language.French:     return mission_text[idx].MissOrder_French;
				case Language.German:     return mission_text[idx].MissOrder_German;
				case Language.Italian:    return mission_text[idx].MissOrder_Italian;
				case Language.Turkish:    return mission_text[idx].MissOrder_Turkish;
				case Language.Indonesian: return mission_text[idx].MissOrder_Indonesian;
				case Language.Japanese:   return mission_text[idx].MissOrder_Japanese;
				case Language.Temp:		  return mission_text[idx].MissOrder_Thai;
				case Language.Chinese:    return mission_text[idx].MissOrder_Chinese;
				case Language.Vietnamese: return mission_text[idx].MissOrder_Vietnamese;
				case Language.Hindi:      return mission_text[idx].MissOrder_Hindi;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Same bounds rule as the order getter, but it returns the title column.
		/// </summary>
		public static string MissionText_MissTitle(int idx)
		{
			if(null==text_ui){
				LoadTextUI(true);
			}
			if(0 <= idx && idx < mission_text.Count )
			{
				switch(language)
				{
				case Language.Korean:     return mission_text[idx].MissTitle_Korean;
				case Language.English:    return mission_text[idx].MissTitle_English;
				case Language.Spanish:    return mission_text[idx].MissTitle_Spanish;
				case Language.Portuguese: return mission_text[idx].MissTitle_Portuguese;
				case Language.Russian:    return mission_text[idx].MissTitle_Russian;
				case Language.French:     return mission_text[idx].MissTitle_French;
				case Language.German:     return mission_text[idx].MissTitle_German;
				case Language.Italian:    return mission_text[idx].MissTitle_Italian;
				case Language.Turkish:    return mission_text[idx].MissTitle_Turkish;
				case Language.Indonesian: return mission_text[idx].MissTitle_Indonesian;
				case Language.Japanese:   return mission_text[idx].MissTitle_Japanese;
				case Language.Temp:		  return mission_text[idx].MissTitle_Thai;
				case Language.Chinese:    return mission_text[idx].MissTitle_Chinese;
				case Language.Vietnamese: return mission_text[idx].MissTitle_Vietnamese;
				case Language.Hindi:      return mission_text[idx].MissTitle_Hindi;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the story column for the current language, or string.Empty when idx is out of
		/// range or the language has no case.
		/// </summary>
		public static string MissionText_MissStory(int idx)
		{
			if(null==text_ui){
				LoadTextUI(true);
			}
			if(0 <= idx && idx < mission_text.Count )
			{
				switch(language)
				{
				case Language.Korean:     return mission_text[idx].MissStory_Korean;
				case Language.English:    return mission_text[idx].MissStory_English;
				case Language.Spanish:    return mission_text[idx].MissStory_Spanish;
				case Language.Portuguese: return mission_text[idx].MissStory_Portuguese;
				case Language.Russian:    return mission_text[idx].MissStory_Russian;
				case Language.French:     return mission_text[idx].MissStory_French;
				case Language.German:     return mission_text[idx].MissStory_German;
				case Language.Italian:    return mission_text[idx].MissStory_Italian;
				case Language.Turkish:    return mission_text[idx].MissStory_Turkish;
				case Language.Indonesian: return mission_text[idx].MissStory_Indonesian;
				case Language.Japanese:   return mission_text[idx].MissStory_Japanese;
				case Language.Temp:		  return mission_text[idx].MissStory_Thai;
				case Language.Chinese:    return mission_text[idx].MissStory_Chinese;
				case Language.Vietnamese: return mission_text[idx].MissStory_Vietnamese;
				case Language.Hindi:      return mission_text[idx].MissStory_Hindi;
				}
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Returns the description column. An invalid idx yields string.Empty.
		/// </summary>
		public static string MissionText_MissDesc(int idx)
		{
			if(null==text_ui){
				LoadTextUI(true);
			}
			if(0 <= idx && idx < mission_text.Count )
			{
				switch(language)
				{
				case Language.Korean:     return mission_text[idx].MissDesc_Korean;
				case Language.English:    return mission_text[idx].MissDesc_English;
				case Language.Spanish:    return mission_text[idx].MissDesc_Spanish;
				case Language.Portuguese: return mission_text[idx].MissDesc_Portuguese;
				case Language.Russian:    return mission_text[idx].MissDesc_Russian;
				case Language.French:     return mission_text[idx].MissDesc_French;
				case Language.German:     return mission_text[idx].MissDesc_German;
				case Language.Italian:    return mission_text[idx].MissDesc_Italian;
				case Language.Turkish:    return mission_text[idx].MissDesc_Turkish;
				case Language.Indonesian: return mission_text[idx].MissDesc_Indonesian;
				case Language.Japanese:   return mission_text[idx].MissDesc_Japanese;
				case Language.Temp:		  return mission_text[idx].MissDesc_Thai;
				case Language.Chinese:    return mission_text[idx].MissDesc_Chinese;
				case Language.Vietnamese: return mission_text[idx].MissDesc_Vietnamese;
				case Language.Hindi:      return mission_text[idx].MissDesc_Hindi;
				}
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Returns the first of the five clear-condition lines for the current language.
		/// </summary>
		public static string MissionText_MissClear1(int idx)
		{
			if(null==text_ui){
				LoadTextUI(true);
			}
			if(0 <= idx && idx < mission_text.Count )
			{
				switch(language)
				{
				case Language.Korean:     return mission_text[idx].MissClear1_Korean;
				case Language.English:    return mission_text[idx].MissClear1_English;
				case Language.Spanish:    return mission_text[idx].MissClear1_Spanish;
				case Language.Portuguese: return mission_text[idx].MissClear1_Portuguese;
				case Language.Russian:    return mission_text[idx].MissClear1_Russian;
				case Language.French:     return mission_text[idx].MissClear1_French;
				case Language.German:     return mission_text[idx].MissClear1_German;
				case Language.Italian:    return mission_text[idx].MissClear1_Italian;
				case Language.Turkish:    return mission_text[idx].MissClear1_Turkish;
				case Language.Indonesian: return mission_text[idx].MissClear1_Indonesian;
				case Language.Japanese:   return mission_text[idx].MissClear1_Japanese;
				case Language.Temp:		  return mission_text[idx].MissClear1_Thai;
				case Language.Chinese:    return mission_text[idx].MissClear1_Chinese;
				case Language.Vietnamese: return mission_text[idx].MissClear1_Vietnamese;
				case Language.Hindi:      return mission_text[idx].MissClear1_Hindi;
				}
			}
			return string.Empty;
		}
		
		public static string MissionText_MissClear2(int idx)
		{
			if(null==text_ui){
				LoadTextUI(true);
			}
			if(0 <= idx && idx < mission_text.Count )
			{
				switch(language)
				{
				case Language.Korean:     return mission_text[idx].MissClear2_Korean;
				case Language.English:    return mission_text[idx].MissClear2_English;
				case Language.Spanish:    return mission_text[idx].MissClear2_Spanish;
				case Language.Portuguese: return mission_text[idx].MissClear2_Portuguese;
				case Language.Russian:    return mission_text[idx].MissClear2_Russian;
				case Language.French:     return mission_text[idx].MissClear2_French;
				case Language.German:     return mission_text[idx].MissClear2_German;
				case Language.Italian:    return mission_text[idx].MissClear2_Italian;
				case Language.Turkish:    return mission_text[idx].MissClear2_Turkish;
				case Language.Indonesian: return mission_text[idx].MissClear2_Indonesian;
				case Language.Japanese:   return mission_text[idx].MissClear2_Japanese;
				case Language.Temp:		  return mission_text[idx].MissClear2_Thai;
				case Language.Chinese:    return mission_text[idx].MissClear2_Chinese;
				case Language.Vietnamese: return mission_text[idx].MissClear2_Vietnamese;
				case Language.Hindi:      return mission_text[idx].MissClear2_Hindi;
				}
			}
			return string.Empty;
		}
		
		public static string MissionText_MissClear3(int idx)
		{
			if(null==text_ui){
				LoadTextUI(true);
			}
			if(0 <= idx && idx < mission_text.Count )
			{
				switch(language)
				{
				case Language.Korean:     return mission_text[idx].MissClear3_Korean;
				case Language.English:    return mission_text[idx].MissClear3_English;
				case Language.Spanish:    return mission_text[idx].MissClear3_Spanish;
				case Language.Portuguese: return mission_text[idx].MissClear3_Portuguese;
				case Language.Russian:    return mission_text[idx].MissClear3_Russian;
				case Language.French:     return mission_text[idx].MissClear3_French;
				case Language.German:     return mission_text[idx].MissClear3_German;
				case Language.Italian:    return mission_text[idx].MissClear3_Italian;
				case Language.Turkish:    return mission_text[idx].MissClear3_Turkish;
				case Language.Indonesian: return mission_text[idx].MissClear3_Indonesian;
				case Language.Japanese:   return mission_text[idx].MissClear3_Japanese;
				case Language.Temp:		  return mission_text[idx].MissClear3_Thai;
				case Language.Chinese:    return mission_text[idx].MissClear3_Chinese;
				case Language.Vietnamese: return mission_text[idx].MissClear3_Vietnamese;
				case Language.Hindi:      return mission_text[idx].MissClear3_Hindi;
				}
			}
			return string.Empty;
		}

		public static string MissionText_MissClear4(int idx)
		{
			if(null==text_ui){
				LoadTextUI(true);
			}
			if(0 <= idx && idx < mission_text.Count )
			{
				switch(language)
				{
				case Language.Korean:     return mission_text[idx].MissClear4_Korean;
				case Language.English:    return mission_text[idx].MissClear4_English;
				case Language.Spanish:    return mission_text[idx].MissClear4_Spanish;
				case Language.Portuguese: return mission_text[idx].MissClear4_Portuguese;
				case Language.Russian:    return mission_text[idx].MissClear4_Russian;
				case Language.French:     return mission_text[idx].MissClear4_French;
				case Language.German:     return mission_text[idx].MissClear4_German;
				case Language.Italian:    return mission_text[idx].MissClear4_Italian;
				case Language.Turkish:    return mission_text[idx].MissClear4_Turkish;
				case Language.Indonesian: return mission_text[idx].MissClear4_Indonesian;
				case Language.Japanese:   return mission_text[idx].MissClear4_Japanese;
				case Language.Temp:		  return mission_text[idx].MissClear4_Thai;
				case Language.Chinese:    return mission_text[idx].MissClear4_Chinese;
				case Language.Vietnamese: return mission_text[idx].MissClear4_Vietnamese;
				case Language.Hindi:      return mission_text[idx].MissClear4_Hindi;
				}
			}
			return string.Empty;
		}

		public static string MissionText_MissClear5(int idx)
		{
			if(null==text_ui){
				LoadTextUI(true);
			}
			if(0 <= idx && idx < mission_text.Count )
			{
				switch(language)
				{
				case Language.Korean:     return mission_text[idx].MissClear5_Korean;
				case Language.English:    return mission_text[idx].MissClear5_English;
				case Language.Spanish:    return mission_text[idx].MissClear5_Spanish;
				case Language.Portuguese: return mission_text[idx].MissClear5_Portuguese;
				case Language.Russian:    return mission_text[idx].MissClear5_Russian;
				case Language.French:     return mission_text[idx].MissClear5_French;
				case Language.German:     return mission_text[idx].MissClear5_German;
				case Language.Italian:    return mission_text[idx].MissClear5_Italian;
				case Language.Turkish:    return mission_text[idx].MissClear5_Turkish;
				case Language.Indonesian: return mission_text[idx].MissClear5_Indonesian;
				case Language.Japanese:   return mission_text[idx].MissClear5_Japanese;
				case Language.Temp:		  return mission_text[idx].MissClear5_Thai;
				case Language.Chinese:    return mission_text[idx].MissClear5_Chinese;
				case Language.Vietnamese: return mission_text[idx].MissClear5_Vietnamese;
				case Language.Hindi:      return mission_text[idx].MissClear5_Hindi;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// One row of Item_Info. It has a type, an image name and a name/description pair per
		/// language.
		/// </summary>
		public class Item_Info
		{
			public int Index;
			public short ItemType;
			public string imageName;
			public string ItemName_Korean;
			public string ItemDesc_Korean;
			public string ItemName_English;
			public string ItemDesc_English;
			public string ItemName_Spanish;
			public string ItemDesc_Spanish;
			public string ItemName_Portuguese;
			public string ItemDesc_Portuguese;
			public string ItemName_Russian;
			public string ItemDesc_Russian;
			public string ItemName_French;
			public string ItemDesc_French;
			public string ItemName_German;
			public string ItemDesc_German;
			public string ItemName_Italian;
			public string ItemDesc_Italian;
			public string ItemName_Turkish;
			public string ItemDesc_Turkish;
			public string ItemName_Indonesian;
			public string ItemDesc_Indonesian;
			public string ItemName_Japanese;
			public string ItemDesc_Japanese;
			public string ItemName_Thai;
			public string ItemDesc_Thai;
			public string ItemName_Chinese;
			public string ItemDesc_Chinese;
			public string ItemName_Vietnamese;
			public string ItemDesc_Vietnamese;
			public string ItemName_Hindi;
			public string ItemDesc_Hindi;
		}
		
		public static List<Item_Info> item_info = new List<Item_Info>();

		/// <summary>
		/// Fills item_info from Item_Info: 3 leading columns, then 30 alternating name and
		/// description columns in enum order.
		/// </summary>
		public static void LoadItem(bool _Crypt)
		{	
			if (0 < item_info.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : item_info is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "Item_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Item_Info new_itemInfo = new Item_Info();
					new_itemInfo.Index                       = int.Parse(Temp[idx++]);
					new_itemInfo.ItemType                    =short.Parse(Temp[idx++]);
					new_itemInfo.imageName                   =             Temp[idx++];
					new_itemInfo.ItemName_Korean             =             Temp[idx++];
					new_itemInfo.ItemDesc_Korean             =             Temp[idx++];
					new_itemInfo.ItemName_English            =             Temp[idx++];
					new_itemInfo.ItemDesc_English            =             Temp[idx++];
					new_itemInfo.ItemName_Spanish            =             Temp[idx++];
					new_itemInfo.ItemDesc_Spanish            =             Temp[idx++];
					new_itemInfo.ItemName_Portuguese            =             Temp[idx++];
					new_itemInfo.ItemDesc_Portuguese            =             Temp[idx++];
					new_itemInfo.ItemName_Russian            =             Temp[idx++];
					new_itemInfo.ItemDesc_Russian            =             Temp[idx++];
					new_itemInfo.ItemName_French            =             Temp[idx++];
					new_itemInfo.ItemDesc_French            =             Temp[idx++];
					new_itemInfo.ItemName_German            =             Temp[idx++];
					new_itemInfo.ItemDesc_German            =             Temp[idx++];
					new_itemInfo.ItemName_Italian            =             Temp[idx++];
					new_itemInfo.ItemDesc_Italian            =             Temp[idx++];
					new_itemInfo.ItemName_Turkish            =             Temp[idx++];
					new_itemInfo.ItemDesc_Turkish            =             Temp[idx++];
					new_itemInfo.ItemName_Indonesian         =             Temp[idx++];
					new_itemInfo.ItemDesc_Indonesian         =             Temp[idx++];
					new_itemInfo.ItemName_Japanese           =             Temp[idx++];
					new_itemInfo.ItemDesc_Japanese           =             Temp[idx++];
					new_itemInfo.ItemName_Thai           =             Temp[idx++];
					new_itemInfo.ItemDesc_Thai           =             Temp[idx++];
					new_itemInfo.ItemName_Chinese            =             Temp[idx++];
					new_itemInfo.ItemDesc_Chinese            =             Temp[idx++];
					new_itemInfo.ItemName_Vietnamese         =             Temp[idx++];
					new_itemInfo.ItemDesc_Vietnamese         =             Temp[idx++];	
					new_itemInfo.ItemName_Hindi              =             Temp[idx++];
					new_itemInfo.ItemDesc_Hindi              =             Temp[idx++];
					
					item_info.Add(new_itemInfo);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		/// <summary>
		/// Returns the item name for the current language. idx is not range-checked, so a bad
		/// position throws.
		/// </summary>
		public static string Item_Info_Name(int idx)
		{
			switch(language)
			{
			case Language.Korean:     return item_info[idx].ItemName_Korean;
			case Language.English:    return item_info[idx].ItemName_English;
			case Language.Spanish:    return item_info[idx].ItemName_Spanish;
			case Language.Portuguese: return item_info[idx].ItemName_Portuguese;
			case Language.Russian:    return item_info[idx].ItemName_Russian;
			case Language.French:     return item_info[idx].ItemName_French;
			case Language.German:     return item_info[idx].ItemName_German;
			case Language.Italian:    return item_info[idx].ItemName_Italian;
			case Language.Turkish:    return item_info[idx].ItemName_Turkish;
			case Language.Indonesian: return item_info[idx].ItemName_Indonesian;
			case Language.Japanese:   return item_info[idx].ItemName_Japanese;
			case Language.Temp:  	  return item_info[idx].ItemName_Thai;
			case Language.Chinese:    return item_info[idx].ItemName_Chinese;
			case Language.Vietnamese: return item_info[idx].ItemName_Vietnamese;
			case Language.Hindi:      return item_info[idx].ItemName_Hindi;
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the item description. As with the name getter, an out-of-range idx throws.
		/// </summary>
		public static string Item_Info_Desc(int idx)
		{
			switch(language)
			{
			case Language.Korean:     return item_info[idx].ItemDesc_Korean;
			case Language.English:    return item_info[idx].ItemDesc_English;
			case Language.Spanish:    return item_info[idx].ItemDesc_Spanish;
			case Language.Portuguese: return item_info[idx].ItemDesc_Portuguese;
			case Language.Russian:    return item_info[idx].ItemDesc_Russian;
			case Language.French:     return item_info[idx].ItemDesc_French;
			case Language.German:     return item_info[idx].ItemDesc_German;
			case Language.Italian:    return item_info[idx].ItemDesc_Italian;
			case Language.Turkish:    return item_info[idx].ItemDesc_Turkish;
			case Language.Indonesian: return item_info[idx].ItemDesc_Indonesian;
			case Language.Japanese:   return item_info[idx].ItemDesc_Japanese;
			case Language.Temp:   	  return item_info[idx].ItemDesc_Thai;
			case Language.Chinese:    return item_info[idx].ItemDesc_Chinese;
			case Language.Vietnamese: return item_info[idx].ItemDesc_Vietnamese;
			case Language.Hindi:      return item_info[idx].ItemDesc_Hindi;
			}
			return string.Empty;
		}

		/// <summary>
		/// One row of Item_Consumable_Info. It holds shop, price and effect values, followed by
		/// per-language names and descriptions.
		/// </summary>
		public class Item_Consumable
		{
			public int Index;
			public short ShopType;
			public short ItemType;
			public short RecoveryRate;
			public int ServiceTime;
			public int Gold;
			public int Mmoney;
			public int BP;
			public int PriceGold;
			public int PriceM;
			public string PriceUSD;
			public int EffectIndex;
			public string ItemName_Korean;
			public string ItemDesc_Korean;
			public string ItemName_English;
			public string ItemDesc_English;
			public string ItemName_Spanish;
			public string ItemDesc_Spanish;
			public string ItemName_Portuguese;
			public string ItemDesc_Portuguese;
			public string ItemName_Russian;
			public string ItemDesc_Russian;
			public string ItemName_French;
			public string ItemDesc_French;
			public string ItemName_German;
			public string ItemDesc_German;
			public string ItemName_Italian;
			public string ItemDesc_Italian;
			public string ItemName_Turkish;
			public string ItemDesc_Turkish;
			public string ItemName_Indonesian;
			public string ItemDesc_Indonesian;
			public string ItemName_Japanese;
			public string ItemDesc_Japanese;
			public string ItemName_Thai;
			public string ItemDesc_Thai;
			public string ItemName_Chinese;
			public string ItemDesc_Chinese;
			public string ItemName_Vietnamese;
			public string ItemDesc_Vietnamese;
			public string ItemName_Hindi;
			public string ItemDesc_Hindi;
			
		}

		public static List<Item_Consumable> item_consumable = new List<Item_Consumable>();
		
		/// <summary>
		/// Fills item_consumable: 12 leading columns, then 30 localized columns. A row shorter than
		/// 42 columns throws.
		/// </summary>
		public static void LoadItemConsumable(bool _Crypt)
		{	
			if (0 < item_consumable.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : item_consumable is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "Item_Consumable_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Item_Consumable new_itemConsumable = new Item_Consumable();
					new_itemConsumable.Index                       =     int.Parse(Temp[idx++]);
					new_itemConsumable.ShopType                    =   short.Parse(Temp[idx++]);
					new_itemConsumable.ItemType                    =   short.Parse(Temp[idx++]);
					new_itemConsumable.RecoveryRate                =   short.Parse(Temp[idx++]);
					new_itemConsumable.ServiceTime                 =     int.Parse(Temp[idx++]);
					new_itemConsumable.Gold                        =     int.Parse(Temp[idx++]);
					new_itemConsumable.Mmoney                      =     int.Parse(Temp[idx++]);
					new_itemConsumable.BP                      	  =     int.Parse(Temp[idx++]);
					new_itemConsumable.PriceGold                   =     int.Parse(Temp[idx++]);
					new_itemConsumable.PriceM                      =     int.Parse(Temp[idx++]);
					// The price column is kept as raw text, not parsed as a number.
					new_itemConsumable.PriceUSD                    =                     Temp[idx++];
					new_itemConsumable.EffectIndex                 =     int.Parse(Temp[idx++]);
					new_itemConsumable.ItemName_Korean             =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Korean             =                     Temp[idx++];
					new_itemConsumable.ItemName_English            =                     Temp[idx++];
					new_itemConsumable.ItemDesc_English            =                     Temp[idx++];
					new_itemConsumable.ItemName_Spanish            =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Spanish            =                     Temp[idx++];
					new_itemConsumable.ItemName_Portuguese            =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Portuguese            =                     Temp[idx++];
					new_itemConsumable.ItemName_Russian            =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Russian            =                     Temp[idx++];
					new_itemConsumable.ItemName_French             =                     Temp[idx++];
					new_itemConsumable.ItemDesc_French             =                     Temp[idx++];
					new_itemConsumable.ItemName_German             =                     Temp[idx++];
					new_itemConsumable.ItemDesc_German             =                     Temp[idx++];
					new_itemConsumable.ItemName_Italian            =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Italian            =                     Temp[idx++];
					new_itemConsumable.ItemName_Turkish            =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Turkish            =                     Temp[idx++];
					new_itemConsumable.ItemName_Indonesian         =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Indonesian         =                     Temp[idx++];
					new_itemConsumable.ItemName_Japanese           =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Japanese           =                     Temp[idx++];
					new_itemConsumable.ItemName_Thai           =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Thai           =                     Temp[idx++];
					new_itemConsumable.ItemName_Chinese            =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Chinese            =                     Temp[idx++];
					new_itemConsumable.ItemName_Vietnamese         =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Vietnamese         =                     Temp[idx++];	
					new_itemConsumable.ItemName_Hindi              =                     Temp[idx++];
					new_itemConsumable.ItemDesc_Hindi              =                     Temp[idx++];
					
					item_consumable.Add(new_itemConsumable);
				}
				
				cnt++;
			}
			
			sr.Close();
		}
		
		/// <summary>
		/// Returns the consumable name for the current language. There is no range check on idx.
		/// </summary>
		public static string Item_Consumable_Name(int idx)
		{
			switch(language)
			{
			case Language.Korean:     return item_consumable[idx].ItemName_Korean;
			case Language.English:    return item_consumable[idx].ItemName_English;
			case Language.Spanish:    return item_consumable[idx].ItemName_Spanish;
			case Language.Portuguese: return item_consumable[idx].ItemName_Portuguese;
			case Language.Russian:    return item_consumable[idx].ItemName_Russian;
			case Language.French:     return item_consumable[idx].ItemName_French;
			case Language.German:     return item_consumable[idx].ItemName_German;
			case Language.Italian:    return item_consumable[idx].ItemName_Italian;
			case Language.Turkish:    return item_consumable[idx].ItemName_Turkish;
			case Language.Indonesian: return item_consumable[idx].ItemName_Indonesian;
			case Language.Japanese:   return item_consumable[idx].ItemName_Japanese;
			case Language.Temp:   return item_consumable[idx].ItemName_Thai;
			case Language.Chinese:    return item_consumable[idx].ItemName_Chinese;
			case Language.Vietnamese: return item_consumable[idx].ItemName_Vietnamese;
			case Language.Hindi:      return item_consumable[idx].ItemName_Hindi;
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Returns the consumable description. There is no range check on idx.
		/// </summary>
		public static string Item_Consumable_Desc(int idx)
		{
			switch(language)
			{
			case Language.Korean:     return item_consumable[idx].ItemDesc_Korean;
			case Language.English:    return item_consumable[idx].ItemDesc_English;
			case Language.Spanish:    return item_consumable[idx].ItemDesc_Spanish;
			case Language.Portuguese: return item_consumable[idx].ItemDesc_Portuguese;
			case Language.Russian:    return item_consumable[idx].ItemDesc_Russian;
			case Language.French:     return item_consumable[idx].ItemDesc_French;
			case Language.German:     return item_consumable[idx].ItemDesc_German;
			case Language.Italian:    return item_consumable[idx].ItemDesc_Italian;
			case Language.Turkish:    return item_consumable[idx].ItemDesc_Turkish;
			case Language.Indonesian: return item_consumable[idx].ItemDesc_Indonesian;
			case Language.Japanese:   return item_consumable[idx].ItemDesc_Japanese;
			case Language.Temp:   return item_consumable[idx].ItemDesc_Thai;
			case Language.Chinese:    return item_consumable[idx].ItemDesc_Chinese;
			case Language.Vietnamese: return item_consumable[idx].ItemDesc_Vietnamese;
			case Language.Hindi:      return item_consumable[idx].ItemDesc_Hindi;
			}
			return string.Empty;
		}

		/// <summary>
		/// One row of ItemDrop_Info.
		/// </summary>
		public class ItemDrop
		{
			public int Index;
			public short Used;
			public int Value;
		};

		public static List<ItemDrop> itemDrop = new List<ItemDrop>();

		/// <summary>
		/// Fills itemDrop. Only the first two columns are read, so Value keeps its default of 0.
		/// </summary>
		public static void LoadItemDrop(bool _Crypt)
		{	
			if (0 < itemDrop.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : ItemDrop is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "ItemDrop_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					ItemDrop new_ItemDrop = new ItemDrop();
					new_ItemDrop.Index                  = int.Parse(Temp[idx++]);
					new_ItemDrop.Used                   = short.Parse(Temp[idx++]);

					itemDrop.Add(new_ItemDrop);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		/// <summary>
		/// One row of ItemDropBox_Info. The drop-rate column is stored as raw text in
		/// _ItemDropRate_Index.
		/// </summary>
		public class ItemDropBox
		{
			public int Index;
			public string _ItemDropRate_Index;
			public int[] ItemDropRate_Index = new int[10];
			
		};
		
		public static List<ItemDropBox> itemDropBox = new List<ItemDropBox>();
		
		/// <summary>
		/// Fills itemDropBox from ItemDropBox_Info. Each row reads two columns, and nothing here
		/// fills ItemDropRate_Index.
		/// </summary>
		public static void LoadItemDropBox(bool _Crypt)
		{	
			if (0 < itemDropBox.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : ItemDropBox is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "ItemDropBox_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					ItemDropBox new_ItemDropBox = new ItemDropBox();
					new_ItemDropBox.Index                      = int.Parse(Temp[idx++]);
					// The second column is copied as-is into the string field.
					new_ItemDropBox._ItemDropRate_Index        =          (Temp[idx++]);
					
					itemDropBox.Add(new_ItemDropBox);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		public class ItemDropRate
		{
			public int Index;
			public int Item;
			public short Rate;
		};

		public static List<ItemDropRate> itemDropRate = new List<ItemDropRate>();

		/// <summary>
		/// Fills itemDropRate, reading three columns per row: Index, Item and Rate.
		/// </summary>
		public static void LoadItemDropRate(bool _Crypt)
		{	
			if (0 < itemDropRate.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : ItemDropRate is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "ItemDropRate_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					ItemDropRate new_itemDropRate = new ItemDropRate();
					new_itemDropRate.Index                  = int.Parse(Temp[idx++]);
					new_itemDropRate.Item                   = int.Parse(Temp[idx++]);
					new_itemDropRate.Rate                   = short.Parse(Temp[idx++]);

					itemDropRate.Add(new_itemDropRate);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		public class Map_Spot
		{
			public int Index;
		};

		public static List<Map_Spot> map_spot = new List<Map_Spot>();

		/// <summary>
		/// Fills map_spot. Only the first column of each row is read.
		/// </summary>
		public static void LoadMapSpot(bool _Crypt)
		{	
			if (0 < map_spot.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : map_spot is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "Map_Spot_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Map_Spot new_mapSpot = new Map_Spot();
					new_mapSpot.Index                  = int.Parse(Temp[idx++]);

					map_spot.Add(new_mapSpot);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		public class WorldCode
		{
			public string code;
			public string name;
		};
		
		public static List<WorldCode> worldCode = new List<WorldCode>();
		
		/// <summary>
		/// Fills worldCode from the zWolrdCode resource, with that exact spelling. Both columns
		/// stay strings.
		/// </summary>
		public static void LoadWorldCode(bool _Crypt)
		{	
			if (0 < worldCode.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : WorldCode is already loaded");
				return;
			}
			
			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "zWolrdCode").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					WorldCode new_worldCode = new WorldCode();
					new_worldCode.code                    =                  Temp[idx++];
					new_worldCode.name                    =                  Temp[idx++];
					
					worldCode.Add(new_worldCode);
				}
				
				cnt++;
			}
			
			sr.Close();
		}


		/// <summary>
		/// One row of zText_UI: an Index and one string per language.
		/// </summary>
		public class Text_UI
		{
			public int Index;
			public string Korean;
			public string English;
			public string Spanish;
			public string Portuguese;
			public string Russian;
			public string French;
			public string German;
			public string Italian;
			public string Turkish;
			public string Indonesian;
			public string Japanese;	
			public string Thai;
			public string Chinese;
			public string Vietnamese;
			public string Hindi;
		};
		
		public static List<Text_UI> text_ui = new List<Text_UI>();
		
		/// <summary>
		/// Fills text_ui. Each row has 16 columns: Index, then 15 languages in enum order, with
		/// Thai in the Temp position.
		/// </summary>
		public static void LoadTextUI(bool _Crypt)
		{	
			if (0 < text_ui.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : Text_UI is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "zText_UI").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Text_UI text_UIItem = new Text_UI();
					text_UIItem.Index                    = int.Parse(Temp[idx++]);
					text_UIItem.Korean                   = Temp[idx++];
					text_UIItem.English                  = Temp[idx++];
					text_UIItem.Spanish                  = Temp[idx++];
					text_UIItem.Portuguese                  = Temp[idx++];
					text_UIItem.Russian                  = Temp[idx++];
					text_UIItem.French                   = Temp[idx++];
					text_UIItem.German                   = Temp[idx++];
					text_UIItem.Italian                  = Temp[idx++];
					text_UIItem.Turkish                  = Temp[idx++];
					text_UIItem.Indonesian               = Temp[idx++];
					text_UIItem.Japanese                 = Temp[idx++];
					text_UIItem.Thai                 = Temp[idx++];
					text_UIItem.Chinese                  = Temp[idx++];
					text_UIItem.Vietnamese               = Temp[idx++];
					text_UIItem.Hindi                    = Temp[idx++];
					
					text_ui.Add(text_UIItem);
				}
				
				cnt++;
			}
			
			sr.Close();
		}
		

		/// <summary>
		/// Returns a UI string by list position. Only the upper bound is checked, so idx at or past
		/// Count gives string.Empty while a negative idx throws.
		/// </summary>
		public static string Text_UIGetText(int idx)
		{
			if(null==text_ui){
				LoadTextUI(true);
			}
			if(text_ui.Count <= idx)
			{
				return string.Empty;
			}

			switch(language)
			{
			case Language.Korean:     return text_ui[idx].Korean;
			case Language.English:    return text_ui[idx].English;
			case Language.Spanish:    return text_ui[idx].Spanish;
			case Language.Portuguese: return text_ui[idx].Portuguese;
			case Language.Russian:    return text_ui[idx].Russian;
			case Language.French:     return text_ui[idx].French;
			case Language.German:     return text_ui[idx].German;
			case Language.Italian:    return text_ui[idx].Italian;
			case Language.Turkish:    return text_ui[idx].Turkish;
			case Language.Indonesian: return text_ui[idx].Indonesian;
			case Language.Japanese:   return text_ui[idx].Japanese;
			case Language.Temp:		  return text_ui[idx].Thai;
			case Language.Chinese:    return text_ui[idx].Chinese;
			case Language.Vietnamese: return text_ui[idx].Vietnamese;
			case Language.Hindi:      return text_ui[idx].Hindi;
			}
			return string.Empty;
		}

		/// <summary>
		/// One row of zText_Message. It adds an RType column before the language strings.
		/// </summary>
		public class Text_Message
		{
			public int Index;
			public short RType;
			public string Korean;
			public string English;
			public string Spanish;
			public string Portuguese;
			public string Russian;
			public string French;
			public string German;
			public string Italian;
			public string Turkish;
			public string Indonesian;
			public string Japanese;
			public string Thai;
			public string Chinese;
			public string Vietnamese;
			public string Hindi;
		};
		
		public static List<Text_Message> text_message = new List<Text_Message>();
		
		/// <summary>
		/// Fills text_message, reading 17 columns per row: Index, RType and 15 language strings.
		/// </summary>
		public static void LoadTextMessage(bool _Crypt)
		{	
			if (0 < text_message.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : text_message is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "zText_Message").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Text_Message new_text_message = new Text_Message();
					new_text_message.Index                     = int.Parse(Temp[idx++]);
					new_text_message.RType                     = short.Parse(Temp[idx++]);
					new_text_message.Korean                    = Temp[idx++];
					new_text_message.English                   = Temp[idx++];
					new_text_message.Spanish                   = Temp[idx++];
					new_text_message.Portuguese                = Temp[idx++];
					new_text_message.Russian                   = Temp[idx++];
					new_text_message.French                    = Temp[idx++];
					new_text_message.German                    = Temp[idx++];
					new_text_message.Italian                   = Temp[idx++];
					new_text_message.Turkish                   = Temp[idx++];
					new_text_message.Indonesian                = Temp[idx++];
					new_text_message.Japanese                  = Temp[idx++];
					new_text_message.Thai                  = Temp[idx++];
					new_text_message.Chinese                   = Temp[idx++];
					new_text_message.Vietnamese                = Temp[idx++];
					new_text_message.Hindi                     = Temp[idx++];
					
					text_message.Add(new_text_message);
				}
				
				cnt++;
			}
			
			sr.Close();
		}
		
		/// <summary>
		/// Returns a message by list position for the current language.
		/// </summary>
		public static string Text_MessageGetText(int idx)
		{
			if(null==text_message){
				LoadTextMessage(true);
			}
			// Both ends are checked here, so -1 or any idx at or past Count returns string.Empty.
			if(text_message.Count <= idx || -1 >= idx)
			{
				return string.Empty;
			}

			switch(language)
			{
			case Language.Korean:     return text_message[idx].Korean;
			case Language.English:    return text_message[idx].English;
			case Language.Spanish:    return text_message[idx].Spanish;
			case Language.Portuguese: return text_message[idx].Portuguese;
			case Language.Russian:    return text_message[idx].Russian;
			case Language.French:     return text_message[idx].French;
			case Language.German:     return text_message[idx].German;
			case Language.Italian:    return text_message[idx].Italian;
			case Language.Turkish:    return text_message[idx].Turkish;
			case Language.Indonesian: return text_message[idx].Indonesian;
			case Language.Japanese:   return text_message[idx].Japanese;
			case Language.Temp:  return text_message[idx].Thai;
			case Language.Chinese:    return text_message[idx].Chinese;
			case Language.Vietnamese: return text_message[idx].Vietnamese;
			case Language.Hindi:      return text_message[idx].Hindi;
			}
			return string.Empty;
		}

		/// <summary>
		/// One row of Shop_Exchange_Info. USD and Icon stay as strings.
		/// </summary>
		public class Shop_Exchange
		{
			public int Index;
			public short MoneyType;
			public int ItemIndex;
			public string USD;
			public int Price_Gold;
			public string Icon;
		};
		
		public static List<Shop_Exchange> shop_exchange = new List<Shop_Exchange>();
		
		/// <summary>
		/// Fills shop_exchange, reading 6 columns per row.
		/// </summary>
		public static void LoadShopExchange(bool _Crypt)
		{	
			if (0 < shop_exchange.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : Shop_Exchange is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "Shop_Exchange_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Shop_Exchange new_Shop_Exchange = new Shop_Exchange();
					new_Shop_Exchange.Index                    =    int.Parse(Temp[idx++]);
					new_Shop_Exchange.MoneyType               =  short.Parse(Temp[idx++]);
					new_Shop_Exchange.ItemIndex               =    int.Parse(Temp[idx++]);
					new_Shop_Exchange.USD                     =                  Temp[idx++];
					new_Shop_Exchange.Price_Gold              =    int.Parse(Temp[idx++]);
					new_Shop_Exchange.Icon                    =                  Temp[idx++];
					
					shop_exchange.Add(new_Shop_Exchange);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		/// <summary>
		/// One row of Shop_Fighter_Info.
		/// </summary>
		public class Shop_Fighter
		{
			public int Index;
			public short Group;
			public int FighterIndex;
			public int Price_Gold;
			public int Price_M;
			public int EnableCondition;
			public string Icon;
		};
		
		public static List<Shop_Fighter> shop_fighter = new List<Shop_Fighter>();
		
		/// <summary>
		/// Fills shop_fighter, reading 7 columns per row, with the icon name last.
		/// </summary>
		public static void LoadShopFighter(bool _Crypt)
		{	
			if (0 < shop_fighter.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : Shop_Fighter is already loaded");
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "Shop_Fighter_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Shop_Fighter new_Shop_Fighter = new Shop_Fighter();
					new_Shop_Fighter.Index                    =    int.Parse(Temp[idx++]);
					new_Shop_Fighter.Group                    =  short.Parse(Temp[idx++]);
					new_Shop_Fighter.FighterIndex             =    int.Parse(Temp[idx++]);
					new_Shop_Fighter.Price_Gold               =    int.Parse(Temp[idx++]);
					new_Shop_Fighter.Price_M                  =    int.Parse(Temp[idx++]);
					new_Shop_Fighter.EnableCondition          =    int.Parse(Temp[idx++]);
					new_Shop_Fighter.Icon                     =                  Temp[idx++];
					
					shop_fighter.Add(new_Shop_Fighter);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		//shop_battleZone
		public static List<Shop_BattleZone> shop_battleZone = new List<Shop_BattleZone>();
		
		/// <summary>
		/// One row of the Shop_BattleZone resource.
		/// </summary>
		public class Shop_BattleZone
		{
			public int Index;
			public short ItemIndex;
			public int Price_Gold;
			public int Price_M;
		}
	
		/// <summary>
		/// Fills shop_battleZone, reading 4 columns per row.
		/// </summary>
		public static void LoadShopBattleZone(bool _Crypt)
		{	
			if (0 < shop_battleZone.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : LoadShopBattleZone is already loaded");
				return;
			}
			
			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "Shop_BattleZone").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					Shop_BattleZone new_Shop_BattleZone = new Shop_BattleZone();
					new_Shop_BattleZone.Index				=    int.Parse(Temp[idx++]);
					new_Shop_BattleZone.ItemIndex    		=  short.Parse(Temp[idx++]);
					new_Shop_BattleZone.Price_Gold      	=    int.Parse(Temp[idx++]);
					new_Shop_BattleZone.Price_M     		=    int.Parse(Temp[idx++]);
					
					shop_battleZone.Add(new_Shop_BattleZone);
				}
				
				cnt++;
			}
			
			sr.Close();
		}


		/// <summary>
		/// One row of epMissionReward_Info. It holds a group, a retry cost and three reward
		/// type/value pairs, and the values stay strings.
		/// </summary>
		public class MissionReward_Info
		{
			public int Index;
			
			public short group;
			public int retry_consume_type;
			public short retry_consume_value;

			public const int ITEM_COUNT = 3;
			public int[] reward_types = new int[ITEM_COUNT];
			public string[] reward_values = new string[ITEM_COUNT];
		}
		
		/// <summary>
		/// Maps each reward group to the Index values of its rows, in file order. LoadMissionReward
		/// builds it.
		/// </summary>
		public static Dictionary<short, List<int>> missionRewardGroup = new Dictionary<short, List<int>>();
		public static List<MissionReward_Info> missionReward_Info = new List<MissionReward_Info>();
		
		/// <summary>
		/// Fills missionReward_Info and missionRewardGroup together. Each row has 11 columns:
		/// Index, group, a skipped text column, two retry columns and three type/value pairs.
		/// </summary>
		public static void LoadMissionReward(bool _Crypt)
		{	
			if (0 < missionReward_Info.Count)
			{
				if (Debug.isDebugBuild)
					Debug.Log("TableMgr : MissionReward is already loaded");
				return;
			}
			
			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "epMissionReward_Info").ToString());
			int cnt = 0;
			string enStr = "";
			while(true)
			{
				enStr = sr.ReadLine();
				if(null==enStr)	break;
				
				if(_Crypt == true)
					enStr = CryptUtil.AESDecryptString(enStr, TABLE_CRYPT_KEY);
				string[] Temp = enStr.Split(',');
				int idx = 0;
				
				if((0!=cnt)&&(0!=Temp.Length))
				{
					MissionReward_Info newMissionReward = new MissionReward_Info();
					
					newMissionReward.Index = int.Parse(Temp[idx++]);
					newMissionReward.group = short.Parse(Temp[idx++]);

					// Skips the objective-description column. Nothing stores it.
					++idx;	// 목표 설명

					newMissionReward.retry_consume_type = int.Parse(Temp[idx++]);
					newMissionReward.retry_consume_value = short.Parse(Temp[idx++]);

					// The three rewards alternate as type then value, so the reward columns must
					// come in type, value pairs.
					for(int arrIdx = 0; arrIdx < MissionReward_Info.ITEM_COUNT; ++arrIdx)
					{
						newMissionReward.reward_types[arrIdx] = int.Parse(Temp[idx++]);
						newMissionReward.reward_values[arrIdx] = Temp[idx++];
					}
					
					// Creates the group list on first sight, then appends this row's Index. A
					// group seen on several rows collects all of them.
					if(false == missionRewardGroup.ContainsKey(newMissionReward.group))
					{
						missionRewardGroup.Add(newMissionReward.group, new List<int>());
					}	
					missionRewardGroup[newMissionReward.group].Add(newMissionReward.Index);

					missionReward_Info.Add(newMissionReward);
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		// --------------------------------------------------------------------------
		// Data structure

		public class ResearchTab
		{
			/// <summary>
			/// One row of ResearchTab_Info.
			/// </summary>
			public short Index;
			public string IconName;
		}

		public class ResearchType
		{
			/// <summary>
			/// One row of ResearchType_Info. TabType must be a valid position in researchTab.
			/// </summary>
			public short Index;
			public short TabType;
			public string IconName;
			public string Text;
		}

		public class ResearchInstitute_Info
		{
			/// <summary>
			/// One row of ResearchInstitute_Info. It holds an up type, a grade, a per-step value
			/// and two price schemes, each with a base, an increment and a cap.
			/// </summary>
			public short Index;
			public short UPType;
			public short Grade;
			public short UPValue;
			public int PriceType1;
			public int PriceValue1;
			public int UPPriceValue1;
			public int LimitPriceValue1;
			public int PriceType2;
			public int PriceValue2;
			public int UPPriceValue2;
			public int LimitPriceValue2;
		}

		/// <summary>
		/// Per tab, the research type indices that belong to it. The array is sized by
		/// LoadResearchTab and filled by LoadResearchType.
		/// </summary>
		public static List<short>[] researchTabTypeLink;
		/// <summary>
		/// Per tab, a map from fighter grade to the institute row Index values of that grade. The
		/// array is sized by LoadResearchTab and filled by LoadResearchInstitute.
		/// </summary>
		public static Dictionary<short, List<short>>[] researchTabGradeLink;

		public static List<ResearchTab> researchTab = new List<ResearchTab>();
		public static List<ResearchType> researchType = new List<ResearchType>();
		public static List<ResearchInstitute_Info> researchInstitute_Info = new List<ResearchInstitute_Info>();

		/// <summary>
		/// Fills researchTab, then sizes both link arrays to the tab count. It must run before
		/// LoadResearchType and LoadResearchInstitute, which index those arrays.
		/// </summary>
		public static void LoadResearchTab( bool _Crypt )
		{
			if ( 0 < researchTab.Count )
			{
				if ( Debug.isDebugBuild )
					Debug.Log( "TableMgr : ResearchTab_Info is already loaded" );
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader(Resources.Load("11_table/" + "ResearchTab_Info").ToString());
			int cnt = 0;
			string enStr = "";

			while ( true )
			{
				enStr = sr.ReadLine();
				if ( null==enStr )
					break;

				if ( _Crypt == true )
					enStr = CryptUtil.AESDecryptString( enStr, TABLE_CRYPT_KEY );
				string[] Temp = enStr.Split( ',' );
				int idx = 0;

				if ( (0!=cnt) && (0!=Temp.Length) )
				{
					ResearchTab tab = new ResearchTab();
					tab.Index =                             short.Parse( Temp[ idx++ ] );
					tab.IconName =                                       Temp[ idx++ ];

					researchTab.Add( tab );
				}

				cnt++;
			}

			// The arrays are created only after all tabs are read, so their length equals the
			// number of tabs. Each slot gets an empty list and an empty dictionary.
			researchTabTypeLink = new List<short>[researchTab.Count];
			researchTabGradeLink = new Dictionary<short, List<short>>[researchTab.Count];
			for( int i=0; i<researchTab.Count; ++i )
			{
				researchTabTypeLink[ i ] = new List<short>();
				researchTabGradeLink[ i ] = new Dictionary<short, List<short>>(2);
			}
			sr.Close();
		}

		/// <summary>
		/// Fills researchType and registers each type under its tab. A TabType at or past the tab
		/// count throws.
		/// </summary>
		public static void LoadResearchType( bool _Crypt )
		{
			if ( 0 < researchType.Count )
			{
				if ( Debug.isDebugBuild )
					Debug.Log( "TableMgr : ResearchType_Info is already loaded" );
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader( Resources.Load( "11_table/" + "ResearchType_Info" ).ToString() );
			int cnt = 0;
			string enStr = "";

			while ( true )
			{
				enStr = sr.ReadLine();
				if ( null==enStr )
					break;

				if ( _Crypt == true )
					enStr = CryptUtil.AESDecryptString( enStr, TABLE_CRYPT_KEY );
				string[] Temp = enStr.Split( ',' );
				int idx = 0;

				if ( (0!=cnt) && (0!=Temp.Length) )
				{	
					ResearchType type = new ResearchType();
					type.Index =                             short.Parse( Temp[ idx++ ] );
					type.TabType =                           short.Parse( Temp[ idx++ ] );
					type.IconName =                                      Temp[ idx++ ];
					type.Text =                                          Temp[ idx++ ];
					
					// Appends the type's Index to its tab. The tab arrays must already exist, so
					// this loader depends on LoadResearchTab having run.
					researchTabTypeLink[type.TabType].Add(type.Index);
					researchType.Add( type );
				}

				cnt++;
			}

			sr.Close();
		}

		/// <summary>
		/// Fills researchInstitute_Info and groups each row by tab and grade. It needs researchType
		/// to be loaded, because it looks up the tab through UPType.
		/// </summary>
		public static void LoadResearchInstitute( bool _Crypt )
		{
			if ( 0 < researchInstitute_Info.Count )
			{
				if ( Debug.isDebugBuild )
					Debug.Log( "TableMgr : ResearchInstitute_Info is already loaded" );
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader( Resources.Load( "11_table/" + "ResearchInstitute_Info" ).ToString() );
			int cnt = 0;
			string enStr = "";

			while ( true )
			{
				enStr = sr.ReadLine();
				if ( null==enStr )
					break;

				if ( _Crypt == true )
					enStr = CryptUtil.AESDecryptString( enStr, TABLE_CRYPT_KEY );
				string[] Temp = enStr.Split( ',' );
				int idx = 0;

				if ( (0!=cnt) && (0!=Temp.Length) )
				{
					ResearchInstitute_Info institute_Info = new ResearchInstitute_Info();
					institute_Info.Index =      short.Parse( Temp[ idx++ ] );
					institute_Info.UPType =     short.Parse( Temp[ idx++ ] );
					institute_Info.Grade =      short.Parse( Temp[ idx++ ] );
					institute_Info.UPValue =     short.Parse( Temp[ idx++ ] );
					institute_Info.PriceType1 =    int.Parse( Temp[ idx++ ] );
					institute_Info.PriceValue1 = int.Parse( Temp[ idx++ ] );
					institute_Info.UPPriceValue1 = int.Parse( Temp[ idx++ ] );
					institute_Info.LimitPriceValue1 = int.Parse( Temp[ idx++ ] );					
					institute_Info.PriceType2 = int.Parse( Temp[ idx++ ] );
					institute_Info.PriceValue2 = int.Parse( Temp[ idx++ ] );
					institute_Info.UPPriceValue2 = int.Parse( Temp[ idx++ ] );
					institute_Info.LimitPriceValue2 = int.Parse( Temp[ idx++ ] );

					// UPType is used as a list position in researchType, so type rows must be
					// stored in Index order starting at 0.
					int tabType = researchType[institute_Info.UPType].TabType;
					if(false == researchTabGradeLink[tabType].ContainsKey(institute_Info.Grade))
					{
						researchTabGradeLink[tabType].Add(institute_Info.Grade, new List<short>());
					}
					// Stores the row's Index. GetResearchInstituteData later uses that value as a
					// position in researchInstitute_Info, so institute Index must equal row order
					// starting at 0.
					researchTabGradeLink[tabType][institute_Info.Grade].Add(institute_Info.Index);

					researchInstitute_Info.Add( institute_Info );
				}

				cnt++;
			}

			sr.Close();
		}

		/// <summary>
		/// Looks up the tab of a research type by list position.
		/// </summary>
		public static int GetResearchTabType(short type)
		{
			return researchType[type].TabType;
		}

		/// <summary>
		/// Returns how many research steps the user has taken for one fighter and type. The count
		/// is read from a flat per-user array.
		/// </summary>
		public static int GetResearchInstituteCount(int idx, eRESEARCH_TYPE type)
		{
			short sType = (short)type;
			// Flattens the fighter and the type into one slot. With MAX_LAB_TYPE equal to m,
			// fighter 2 and type 3 land at 2 * m + 3.
			int arrIdx = idx * Constant.MAX_LAB_TYPE + sType;
			return Constant.Instance.UserGetUPInfoCnt( arrIdx );
		}

		/// <summary>
		/// Returns the total bonus research gives a fighter for one type. The fighter's grade and
		/// the type's tab select the candidate institute rows, and each matching row's UPValue is
		/// multiplied by the user's step count for that row's price type.
		/// </summary>
		public static int GetResearchInstituteData(int idx, eRESEARCH_TYPE type)
		{
			short sType = (short)type;
			short sGrade = fighter[idx].Grade;
			int tabType = GetResearchTabType(sType);

			int arrIdx = idx * Constant.MAX_LAB_TYPE + sType;
			int[] info = Constant.Instance.UserGetUPInfo(arrIdx);
			int totalGoldData = 0;
			int totalMData = 0;

			// A grade with no rows for this tab logs an error and yields 0, so callers see no
			// bonus instead of an exception.
			if(false == researchTabGradeLink[tabType].ContainsKey(sGrade))
			{
				Debug.LogError(string.Format("GetResearchInstituteData : this grade({0}) is Empty.", sGrade));
				return 0;
			}

			// Walks every row registered for this tab and grade, keeping only those whose UPType
			// equals the requested type.
			for ( int i = 0; i < researchTabGradeLink[tabType][sGrade].Count; ++i )
			{
				// The stored Index is used directly as a list position.
				TableMgr.ResearchInstitute_Info resInfo = TableMgr.researchInstitute_Info[researchTabGradeLink[tabType][sGrade][i]];

				if (resInfo.UPType == sType) // 조회중인 업타입이 일치할 경우
				{
					if ( resInfo.PriceType1 == 0 ) // 골드 연구이면
					{
						// A gold row (PriceType1 of 0) multiplies by info[0], and any other row by
						// info[1]. The values are assigned, not added, so the last matching row of
						// each kind wins.
						totalGoldData = resInfo.UPValue * info[0];
					}
					else // M 연구이면
					{
						totalMData = resInfo.UPValue * info[1]; 
					}
				}
			}

			// For example, a gold row with UPValue 5 and 3 gold steps gives 15, and an M row with
			// UPValue 2 and 4 steps gives 8, for a total of 23.
			return totalGoldData + totalMData;
		}
		
		/// <summary>
		/// Returns the next prices for research row rIdx. Each price is the base plus the step
		/// count times the increment, capped at the limit when the limit is not negative.
		/// </summary>
		public static int[] GetResearchInstitutePrice(int idx, eRESEARCH_TYPE type, int rIdx)
		{
			int[] resultArr = new int[2];			
			int count = GetResearchInstituteCount(idx, type);
			
			// For example, base 100, increment 50 and 3 steps give 250. With LimitPriceValue1 at
			// 200 the price becomes 200, and a limit of -1 leaves it at 250.
			resultArr[0] = TableMgr.researchInstitute_Info[rIdx].PriceValue1 + count * TableMgr.researchInstitute_Info[rIdx].UPPriceValue1;
			if(-1 < TableMgr.researchInstitute_Info[rIdx].LimitPriceValue1 && resultArr[0] > TableMgr.researchInstitute_Info[rIdx].LimitPriceValue1)
			{
				resultArr[0] = TableMgr.researchInstitute_Info[rIdx].LimitPriceValue1;
			}

			// The second price is computed only when PriceType2 is 0 or more. Otherwise
			// resultArr[1] stays 0.
			if(-1 < TableMgr.researchInstitute_Info[rIdx].PriceType2)
			{
				resultArr[1] = TableMgr.researchInstitute_Info[rIdx].PriceValue2 + count * TableMgr.researchInstitute_Info[rIdx].UPPriceValue2;
				if(-1 < TableMgr.researchInstitute_Info[rIdx].LimitPriceValue2 && resultArr[1] > TableMgr.researchInstitute_Info[rIdx].LimitPriceValue2)
				{
					resultArr[1] = TableMgr.researchInstitute_Info[rIdx].LimitPriceValue2;
				}
			}
			
			return resultArr;
		}
		
		// 현재 전투기 데이터
		public static float GetAirplaneData(int idx, eRESEARCH_TYPE type)
		{
			// Returns a fighter's current stat for a research type: the research bonus from
			// GetResearchInstituteData plus the matching base column. SPEED adds the TopSpeedUI
			// column rather than the raw TopSpeed. For COUNT no case matches, and only the bonus
			// is returned.
			float totalData = TableMgr.GetResearchInstituteData(idx, type);

			switch ( type )
			{
			case eRESEARCH_TYPE.HP:
				totalData = totalData + TableMgr.fighter[idx].HP;
				break;
			case eRESEARCH_TYPE.SPEED:
				totalData = totalData + TableMgr.fighter[idx].TopSpeedUI;
				break;
			case eRESEARCH_TYPE.BULLET_LOAD:
				totalData = totalData + TableMgr.fighter[idx].BulletLoad;
				break;
			case eRESEARCH_TYPE.BULLET_POWER:
				totalData = totalData + TableMgr.fighter[idx].BulletDPower;
				break;
			case eRESEARCH_TYPE.ROCKET_LOAD:
				totalData = totalData + TableMgr.fighter[idx].RocketLoad;
				break;
			case eRESEARCH_TYPE.ROCKET_POWER:
				totalData = totalData + TableMgr.fighter[idx].RocketDPower;
				break;
			case eRESEARCH_TYPE.ROCKET_RADIUS:
				totalData = totalData + TableMgr.fighter[idx].RocketDRadius;
				break;
			case eRESEARCH_TYPE.BOMB_LOAD:
				totalData = totalData + TableMgr.fighter[idx].BombLoad;
				break;
			case eRESEARCH_TYPE.BOMB_POWER:
				totalData = totalData + TableMgr.fighter[idx].BombDPower;
				break;
			case eRESEARCH_TYPE.BOMB_RADIUS:
				totalData = totalData + TableMgr.fighter[idx].BombDRadius;
				break;
			case eRESEARCH_TYPE.FIRE_LOAD:
				totalData = totalData + TableMgr.fighter[idx].FireLoad;
				break;
			case eRESEARCH_TYPE.FIRE_POWER:
				totalData = totalData + TableMgr.fighter[idx].FireDPower;
				break;
			case eRESEARCH_TYPE.FIRE_RATE:
				totalData = totalData + TableMgr.fighter[idx].FireRateOfFire;
				break;
			case eRESEARCH_TYPE.FIRE_RELOAD:
				// Reload time goes down as research goes up: every 10 points of bonus remove 1.
				// For example, FireReloadTime 30 with a bonus of 50 gives 30 - 5 = 25.
				totalData = TableMgr.fighter[idx].FireReloadTime - (totalData / 10);
				break;
			}

			return totalData;
		}

		// 연구 최대값
		public static int GetMaxData(int idx, eRESEARCH_TYPE type)
		{
			// Returns the cap for a research type, taken from the fighter's Max columns. A type
			// with no case, such as COUNT, returns 0.
			int totalData = 0;

			switch ( type )
			{
			case eRESEARCH_TYPE.HP:
				totalData = TableMgr.fighter[idx].MaxHp;
				break;
			case eRESEARCH_TYPE.SPEED:
				// Speed is the only type whose cap is scaled: MaxTopSpeed 30 gives 360.
				totalData = (TableMgr.fighter[idx].MaxTopSpeed) * 12;
				break;
			case eRESEARCH_TYPE.BULLET_LOAD:
				totalData = TableMgr.fighter[idx].MaxBulletLoad;
				break;
			case eRESEARCH_TYPE.BULLET_POWER:
				totalData = TableMgr.fighter[idx].MaxBulletDPower;
				break;
			case eRESEARCH_TYPE.ROCKET_LOAD:
				totalData = TableMgr.fighter[idx].MaxRocketLoad;
				break;
			case eRESEARCH_TYPE.ROCKET_POWER:
				totalData = TableMgr.fighter[idx].MaxRocketDPower;
				break;
			case eRESEARCH_TYPE.ROCKET_RADIUS:
				totalData = TableMgr.fighter[idx].MaxRocketDRadius;
				break;
			case eRESEARCH_TYPE.BOMB_LOAD:
				totalData = TableMgr.fighter[idx].MaxBombLoad;
				break;
			case eRESEARCH_TYPE.BOMB_POWER:
				totalData = TableMgr.fighter[idx].MaxBombDPower;
				break;
			case eRESEARCH_TYPE.BOMB_RADIUS:
				totalData = TableMgr.fighter[idx].MaxBombDRadius;
				break;
			case eRESEARCH_TYPE.FIRE_LOAD:
				totalData = TableMgr.fighter[idx].MaxFireLoad;
				break;
			case eRESEARCH_TYPE.FIRE_POWER:
				totalData = TableMgr.fighter[idx].MaxFireDPower;
				break;
			case eRESEARCH_TYPE.FIRE_RATE:
				totalData = TableMgr.fighter[idx].MaxFireRateOfFire;
				break;
			case eRESEARCH_TYPE.FIRE_RELOAD:
				totalData = TableMgr.fighter[idx].MaxFireReloadTime;
				break;
			}
			
			return totalData;
		}

		// --------------------------------------------------------------------------
		// 연구초기화 구조체
		public class Initialization_info
		{
			/// <summary>
			/// Each initialization row carries five steps, read as triples of range text, value and
			/// down-range text.
			/// </summary>
			public const int STEP_CNT = 5;
			public const string M_ICON_NAME = "Icon_initialization_Mmoney";
			public const string G_ICON_NAME = "Icon_initialization_Gold";
			public short Index;
			public short Grade;
			public int InitPriceType;
			public int InitPriceValue;
			public int InitPriceLimit;
			/// <summary>
			/// Each step range is text of the form "[a:b]", which ConvertString splits into two
			/// ints.
			/// </summary>
			public string[] steps = new string[STEP_CNT];
			public int[] stepVals = new int[STEP_CNT];
			public string[] stepDownVals = new string[STEP_CNT];
		}

		/// <summary>
		/// Initialization rows in file order. Lookups by idx treat the value as a list position.
		/// </summary>
		public static List<Initialization_info> initialization_info = new List<Initialization_info>();
		/// <summary>
		/// Maps each grade to the Index values of its initialization rows. LoadInitialization_info
		/// rebuilds it.
		/// </summary>
		public static Dictionary<short, List<short>> initGradeLink = new Dictionary<short, List<short>>();

		/// <summary>
		/// One row of Repair_Info. RepairValue holds a "[min:max]" range as text.
		/// </summary>
		public class Repair_Info
		{
			public const string M_ICON_NAME = "Icon_Repair_Mmoney";
			public const string G_ICON_NAME = "Icon_Repair_Gold";
			public short Index;
			public short Grade;
			public int RepairPriceType;
			public int RepairPriceValue;
			public int RepairPriceLimit;
			public string RepairValue;
			public int DecreaseProbability;
		}

		/// <summary>
		/// Repair rows in file order, paired with repairGradeLink, which maps each grade to its row
		/// Index values.
		/// </summary>
		public static List<Repair_Info> repair_Info = new List<Repair_Info>();
		public static Dictionary<short, List<short>> repairGradeLink = new Dictionary<short, List<short>>();

		// --------------------------------------------------------------------------
		// Data load

		public static void LoadInitialization_info( bool _Crypt )
		{
			// Fills initialization_info and initGradeLink from initialization_Info. Each row has 5
			// leading columns plus 3 for each of the 5 steps, 20 columns in all.
			if ( 0 < initialization_info.Count )
			{
				if ( Debug.isDebugBuild )
					Debug.Log( "TableMgr : Initialization_info is already loaded" );
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader( Resources.Load( "11_table/" + "initialization_Info" ).ToString() );
			int cnt = 0;
			string enStr = "";
			// The grade map is replaced before reading, so a first load never adds to an older
			// map.
			initGradeLink = new Dictionary<short, List<short>>();
			while(true)
			{
				enStr = sr.ReadLine();
				if ( null==enStr )
					break;

				if ( _Crypt == true )
					enStr = CryptUtil.AESDecryptString( enStr, TABLE_CRYPT_KEY );
				string[] Temp = enStr.Split( ',' );
				int idx = 0;

				if ( (0!=cnt) && (0!=Temp.Length) )
				{
					Initialization_info init_info = new Initialization_info();
					init_info.Index = short.Parse( Temp[ idx++ ] );
					init_info.Grade = short.Parse( Temp[ idx++ ] );
					init_info.InitPriceType = int.Parse( Temp[ idx++ ] );
					init_info.InitPriceValue = int.Parse( Temp[ idx++ ] );
					init_info.InitPriceLimit = int.Parse( Temp[ idx++ ] );

					// Each step consumes three columns in a fixed order: the range text, an int
					// value, and the down-range text.
					for ( int i = 0; i<Initialization_info.STEP_CNT; ++i )
					{
						init_info.steps[ i ] = Temp[ idx++ ];
						init_info.stepVals[ i ] = int.Parse( Temp[ idx++ ] );
						init_info.stepDownVals[ i ] = Temp[ idx++ ];
					}

					if(false == initGradeLink.ContainsKey(init_info.Grade))
					{
						initGradeLink.Add(init_info.Grade, new List<short>());
					}
					initGradeLink[init_info.Grade].Add(init_info.Index);

					initialization_info.Add( init_info );
				}

				cnt++;
			}

			sr.Close();
		}

		/// <summary>
		/// Fills repair_Info and repairGradeLink from Repair_Info, reading 7 columns per row.
		/// </summary>
		public static void LoadRepair_Info( bool _Crypt )
		{
			if ( 0 < repair_Info.Count )
			{
				if ( Debug.isDebugBuild )
					Debug.Log( "TableMgr : Repair_Info is already loaded" );
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader( Resources.Load( "11_table/" + "Repair_Info" ).ToString() );
			int cnt = 0;
			string enStr = "";

			while ( true )
			{
				enStr = sr.ReadLine();
				if ( null==enStr )
					break;

				if ( _Crypt == true )
					enStr = CryptUtil.AESDecryptString( enStr, TABLE_CRYPT_KEY );
				string[] Temp = enStr.Split( ',' );
				int idx = 0;

				if ( (0!=cnt) && (0!=Temp.Length) )
				{
					Repair_Info info = new Repair_Info();
					info.Index = short.Parse( Temp[ idx++ ] );
					info.Grade = short.Parse( Temp[ idx++ ] );
					info.RepairPriceType = int.Parse( Temp[ idx++ ] );
					info.RepairPriceValue = int.Parse( Temp[ idx++ ] );
					info.RepairPriceLimit = int.Parse( Temp[ idx++ ] );
					info.RepairValue = Temp[ idx++ ];
					info.DecreaseProbability = int.Parse( Temp[ idx++ ] );

					// Groups row Index values by grade, creating the list the first time a grade
					// appears.
					if(false == repairGradeLink.ContainsKey(info.Grade))
					{
						repairGradeLink.Add(info.Grade, new List<short>());
					}
					repairGradeLink[info.Grade].Add(info.Index);

					repair_Info.Add( info );
				}

				cnt++;
			}

			sr.Close();
		}

		// --------------------------------------------------------------------------
		// Data 계산

		/// <summary>
		/// 조회 인덱스, 진행 초기화 카운트
		/// </summary>
		public static int GetInitializationPrice(short idx, int upgradeCnt)
		{
			// The price grows linearly with the number of initializations done, up to
			// InitPriceLimit. For example, value 100 and count 4 give 400, which a limit of 300
			// cuts to 300. A count of 0 costs 0.
			int totalData = initialization_info[idx].InitPriceValue * upgradeCnt;
			return totalData > initialization_info[idx].InitPriceLimit? initialization_info[idx].InitPriceLimit : totalData;
		}

		/// <summary>
		/// Returns the chance for the first step whose inclusive range holds upgradeCnt, computed
		/// as stepVals * 0.1. For example, a step "[3:5]" with value 250 gives 25 for counts 3, 4
		/// and 5.
		/// </summary>
		public static float GetInitializationProbability(short idx, int upgradeCnt)
		{
			for ( int i = 0; i < Initialization_info.STEP_CNT; ++i )
			{
				int[] arVal = new int[ 2 ];
				ConvertString( ref arVal, ref initialization_info[idx].steps[i] );

				// A step written as "[]" leaves arVal at {0, 0}, so that step matches only a count
				// of 0.
				if ( arVal[0] <= upgradeCnt && arVal[1] >= upgradeCnt )
				{
					return initialization_info[idx].stepVals[i] * 0.1f;
				}
			}

			// -1 signals that no step range covers the count.
			return -1f;
		}

		/// <summary>
		/// Finds the same step as GetInitializationProbability and parses its down-range into two
		/// ints.
		/// </summary>
		public static void GetInitializationDownValue(short idx, int upgradeCnt, out int[] arDownVal)
		{
			// Stays null when no step range contains upgradeCnt, so callers must check for null.
			arDownVal = null;

			for ( int i = 0; i < Initialization_info.STEP_CNT; ++i )
			{
				int[] arVal = new int[ 2 ];
				ConvertString( ref arVal, ref initialization_info[idx].steps[i] );

				if ( arVal[0] <= upgradeCnt && arVal[1] >= upgradeCnt )
				{
					arDownVal = new int[ 2 ];
					ConvertString( ref arDownVal, ref initialization_info[idx].stepDownVals[i] );

					break;
				}
			}
		}

		/// <summary>
		/// index, 진행카운트
		/// </summary>
		public static int GetRepairPrice(short idx, int upgradeCnt)
		{
			// The repair price is the base times one more than the count, capped at
			// RepairPriceLimit. A count of 0 costs the base, and a count of 2 costs three times
			// the base.
			int totalData = repair_Info[idx].RepairPriceValue * (upgradeCnt+1);
			return totalData > repair_Info[idx].RepairPriceLimit? repair_Info[idx].RepairPriceLimit : totalData;
		}

		/// <summary>
		/// The table value is scaled by 0.1, so 150 becomes 15.
		/// </summary>
		public static float GetRepairProbability(short idx)
		{
			return repair_Info[idx].DecreaseProbability * 0.1f;
		}

		/// <summary>
		/// idx, out up(min,max)
		/// </summary>
		public static void GetRepairUpValue(short idx, out int[] arUpVal)
		{
			// Parses RepairValue "[min:max]" into a two-element array. "[]" leaves both entries at
			// 0.
			arUpVal = new int[ 2 ];
			ConvertString( ref arUpVal, ref repair_Info[idx].RepairValue );
		}

		// --------------------------------------------------------------------------
		// 리소스 경로

		public class Resource_Info
		{
			/// <summary>
			/// One row of a resource-path list: a numeric index and a path string.
			/// </summary>
			public int index;
			public string path;
		}

		/// <summary>
		/// 리소시 경로를 갖어오는 리스트
		/// </summary>
		/// <param name="path">리소스 경로</param>
		/// <param name="list">out 경로 리스트</param>
		public static void LoadResourceList( ref string path, out List<Resource_Info> list, bool _Crypt )
		{
			// Parses any two-column list resource named by path. Unlike the table loaders, it
			// keeps no cache and builds a new list on every call.
			System.IO.StringReader sr = new System.IO.StringReader( Resources.Load( path ).ToString() );
			int cnt = 0;
			string enStr = "";
			// The out list is created before reading, so the caller receives an empty list when
			// the resource has only a header.
			list = new List<Resource_Info>();

			while(true)
			{
				enStr = sr.ReadLine();
				if ( null==enStr )
					break;

				if ( _Crypt == true )
					enStr = CryptUtil.AESDecryptString( enStr, TABLE_CRYPT_KEY );
				string[] Temp = enStr.Split( ',' );
				int idx = 0;

				if ( (0 != cnt) && (0 != Temp.Length) )
				{
					Resource_Info info = new Resource_Info();
					info.index = int.Parse( Temp[ idx++ ] );
					info.path = Temp[ idx++ ];
					list.Add( info );
				}

				cnt++;
			}

			sr.Close();
		}

		/// <summary>
		/// One row of Quest_Info. It has a base target, a growth factor and ten reward type/value
		/// pairs indexed by quest level.
		/// </summary>
		public class Quest_Info
		{
			public const int STEP_CNT = 10;
			public int index;
			public int QuestText;
			public string QuestName;
			public int QuestLV;
			public int QuestValue;
			public int UpstepValue;
			public int[] RewardType = new int[STEP_CNT];
			public int[] RewardValue = new int[STEP_CNT];
		}

		/// <summary>
		/// Quest rows in file order. The quest helpers index it with the same number they use for
		/// Constant.Instance.questLV.
		/// </summary>
		public static List<Quest_Info> quest_Info = new List<Quest_Info>();

		/// <summary>
		/// 퀘스트 정보를 불러옴
		/// </summary>

		public static void LoadQuest_Info( bool _Crypt )
		{
			// Fills quest_Info from Quest_Info. Each row has 6 leading columns plus 10 reward
			// pairs, 26 columns in all.
			if ( 0 < quest_Info.Count )
			{
				if ( Debug.isDebugBuild )
					Debug.Log( "TableMgr : Quest_Info is already loaded" );
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader( Resources.Load( "11_table/" + "Quest_Info" ).ToString() );
			int cnt = 0;
			string enStr = "";

			while(true)
			{
				enStr = sr.ReadLine();
				if ( null==enStr )
					break;

				if ( _Crypt == true )
					enStr = CryptUtil.AESDecryptString( enStr, TABLE_CRYPT_KEY );
				string[] Temp = enStr.Split( ',' );
				int idx = 0;

				if ( (0 != cnt) && (0 != Temp.Length) )
				{
					Quest_Info new_quest_Info = new Quest_Info();
					new_quest_Info.index = int.Parse( Temp[ idx++ ] );
					new_quest_Info.QuestText = int.Parse( Temp[ idx++ ] );
					new_quest_Info.QuestName = Temp[ idx++ ];
					new_quest_Info.QuestLV = int.Parse( Temp[ idx++ ] );
					new_quest_Info.QuestValue = int.Parse( Temp[ idx++ ] );
					new_quest_Info.UpstepValue = int.Parse( Temp[ idx++ ] );

					// Rewards alternate as type then value for each of the ten levels.
					for ( int i=0; i<Quest_Info.STEP_CNT; ++i )
					{
						new_quest_Info.RewardType[ i ] = int.Parse( Temp[ idx++ ] );
						new_quest_Info.RewardValue[ i ] = int.Parse( Temp[ idx++ ] );
					}

					quest_Info.Add( new_quest_Info );
				}

				cnt++;
			}

			sr.Close();
		}

		/// <summary>
		/// 현재 진행 레벨에 따른 구조체 출력
		/// </summary>
		/// <param name="_Num"></param>
		/// <returns></returns>
		public static int GetQuestLV( int _Num )
		{
			// Returns the level being worked on, capped at the table's maximum. With QuestLV 10, a
			// stored level of 3 gives 4, and a stored level of 10 gives 10.
			if ( Constant.Instance.questLV[ _Num ] == quest_Info[ _Num ].QuestLV )
				return Constant.Instance.questLV[ _Num ];
			else
				return Constant.Instance.questLV[ _Num ] + 1;

		}

		/// <summary>
		/// 계산해서 목표치 출력
		/// </summary>
		/// <param name="_Num"></param>
		/// <returns></returns>
		public static float GetQuestMax( int _Num )
		{
			// The target grows geometrically: QuestValue times UpstepValue raised to the stored
			// level, or to one less at the cap. With factor 2 and base 10, level 3 gives 80, and
			// level 10 at the cap gives 2^9 * 10 = 5120.
			if ( Constant.Instance.questLV[ _Num ] == quest_Info[ _Num ].QuestLV )
				return Mathf.Pow( quest_Info[ _Num ].UpstepValue, Constant.Instance.questLV[ _Num ] - 1 ) * quest_Info[ _Num ].QuestValue;
			else
				return Mathf.Pow( quest_Info[ _Num ].UpstepValue, Constant.Instance.questLV[ _Num ] ) * quest_Info[ _Num ].QuestValue;
		}

		/// <summary>
		/// 보상 수치
		/// </summary>
		/// <param name="_Num"></param>
		/// <returns></returns>
		public static int GetRewardValue( int _Num )
		{
			// Picks the reward for the level being worked on: the entry at the stored level, or at
			// level - 1 once the cap is reached. The arrays hold ten entries, so the index must
			// stay below 10.
			if ( Constant.Instance.questLV[ _Num ] == quest_Info[ _Num ].QuestLV )
				return quest_Info[ _Num ].RewardValue[ Constant.Instance.questLV[ _Num ] - 1 ];
			else
				return quest_Info[ _Num ].RewardValue[ Constant.Instance.questLV[ _Num ] ];
		}

		/// <summary>
		/// 보상 타입
		/// </summary>
		/// <param name="_Num"></param>
		/// <returns></returns>
		public static int GetRewardType( int _Num )
		{
			// The type lookup mirrors GetRewardValue, using the same index rule.
			if ( Constant.Instance.questLV[ _Num ] == quest_Info[ _Num ].QuestLV )
				return quest_Info[ _Num ].RewardType[ Constant.Instance.questLV[ _Num ] - 1 ];
			else
				return quest_Info[ _Num ].RewardType[ Constant.Instance.questLV[ _Num ] ];
		}

		/// <summary>
		/// Counts the characters in userAirplaneIdx that are not 'X'. For example, "1XX0" counts 2.
		/// </summary>
		public static int GetAirplaneCnt()
		{
			char[] arr = Constant.Instance.userAirplaneIdx.ToCharArray();
			int total = 0;

			for ( int i = 0; i < arr.Length; i++ )
			{
				if ( arr[ i ] != 'X' )
					total++;
			}

			return total;
		}

		/// <summary>
		/// One row of dailyQuest_Info. Group chooses which of the five daily slots can offer it.
		/// </summary>
		public class DailyQuest_Info
		{
			public int Group;
			public int QuestText;
			public string QuestName;
			public int QuestType;
			public int QuestValue;
			public int RewardType0;
			public int RewardValue0;
			public int RewardType1;
			public int RewardValue1;
		}

		public static List<DailyQuest_Info> dailyQuest_Info = new List<DailyQuest_Info>();
		/// <summary>
		/// Five lists, one per Group value from 0 to 4. CheckDailyQuest picks a random entry from
		/// each.
		/// </summary>
		public static List<List<DailyQuest_Info>> dailyQuest_InfoList;

		/// <summary>
		/// Fills dailyQuest_Info and splits the rows into the five group lists. It must run before
		/// CheckDailyQuest, which reads those lists.
		/// </summary>
		public static void LoadDailyQuest_Info( bool _Crypt )
		{
			if ( 0 < dailyQuest_Info.Count )
			{
				if ( Debug.isDebugBuild )
					Debug.Log( "TableMgr : dailyQuest_Info is already loaded" );
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader( Resources.Load( "11_table/" + "dailyQuest_Info" ).ToString() );
			int cnt = 0;
			string enStr = "";
			// Creates exactly five group lists, so the Group column must be 0 to 4.
			dailyQuest_InfoList = new List<List<DailyQuest_Info>>();
			dailyQuest_InfoList.Add( new List<DailyQuest_Info>() );
			dailyQuest_InfoList.Add( new List<DailyQuest_Info>() );
			dailyQuest_InfoList.Add( new List<DailyQuest_Info>() );
			dailyQuest_InfoList.Add( new List<DailyQuest_Info>() );
			dailyQuest_InfoList.Add( new List<DailyQuest_Info>() );

			while(true)
			{
				enStr = sr.ReadLine();
				if ( null==enStr )
					break;

				if ( _Crypt == true )
					enStr = CryptUtil.AESDecryptString( enStr, TABLE_CRYPT_KEY );
				string[] Temp = enStr.Split( ',' );
				int idx = 0;

				if ( (0 != cnt) && (0 != Temp.Length) )
				{
					DailyQuest_Info new_dailyQuest_Info = new DailyQuest_Info();
					new_dailyQuest_Info.Group = int.Parse( Temp[ idx++ ] );
					new_dailyQuest_Info.QuestText = int.Parse( Temp[ idx++ ] );
					new_dailyQuest_Info.QuestName = Temp[ idx++ ];
					new_dailyQuest_Info.QuestType = int.Parse( Temp[ idx++ ] );
					new_dailyQuest_Info.QuestValue = int.Parse( Temp[ idx++ ] );
					new_dailyQuest_Info.RewardType0 = int.Parse( Temp[ idx++ ] );
					new_dailyQuest_Info.RewardValue0 = int.Parse( Temp[ idx++ ] );
					new_dailyQuest_Info.RewardType1 = int.Parse( Temp[ idx++ ] );
					new_dailyQuest_Info.RewardValue1 = int.Parse( Temp[ idx++ ] );

					// A Group outside 0 to 4 throws here while the table loads.
					dailyQuest_InfoList[ new_dailyQuest_Info.Group ].Add( new_dailyQuest_Info );
					dailyQuest_Info.Add( new_dailyQuest_Info );
				}

				cnt++;
			}

			sr.Close();
		}

		// --------------------------------------------------------------------------
		// Quest Text
		public class Quest_Text
		{
			/// <summary>
			/// Fifteen entries per array, one per language. Position is (int)language - 1.
			/// </summary>
			public const int STEP_CNT = 15;
			public int index;
			public string[] QuestOrder = new string[STEP_CNT];
			public string[] QuestTitle = new string[STEP_CNT];
		}

		/// <summary>
		/// Quest text rows in file order, indexed by position in the quest text getters.
		/// </summary>
		public static List<Quest_Text> quest_Text = new List<Quest_Text>();

		/// <summary>
		/// Fills quest_Text from Quest_Text. Each row has an index column followed by 15
		/// order/title pairs, 31 columns in all.
		/// </summary>
		public static void LoadQuest_Text( bool _Crypt )
		{	
			if ( 0 < quest_Text.Count )
			{
				if ( Debug.isDebugBuild )
					Debug.Log( "TableMgr : Quest_Text is already loaded" );
				return;
			}

			System.IO.StringReader sr = new System.IO.StringReader( Resources.Load( "11_table/" + "Quest_Text" ).ToString() );
			int cnt = 0;
			string enStr = "";

			while(true)
			{
				enStr = sr.ReadLine();
				if ( null==enStr )
					break;

				if ( _Crypt == true )
					enStr = CryptUtil.AESDecryptString( enStr, TABLE_CRYPT_KEY );
				string[] Temp = enStr.Split( ',' );
				int idx = 0;

				if ( (0 != cnt) && (0 != Temp.Length) )
				{
					Quest_Text new_quest_Text = new Quest_Text();
					new_quest_Text.index = int.Parse( Temp[ idx++ ] );
				
					// Columns alternate order then title for each language in enum order.
					for ( int i=0; i<Quest_Text.STEP_CNT; ++i )
					{
						new_quest_Text.QuestOrder[ i ] = Temp[ idx++ ];
						new_quest_Text.QuestTitle[ i ] = Temp[ idx++ ];
					}

					quest_Text.Add( new_quest_Text );
				}

				cnt++;
			}

			sr.Close();
		}

		/// <summary>
		/// Returns a quest title for the current language, and can change the label's alignment.
		/// Only labels already pivoted Left or Right are changed: Portuguese sets Right, and any
		/// other language sets Left.
		/// </summary>
		public static string Text_QuestTitleGetText(UILabel _Label, int idx)
		{
			if(_Label != null)
			{
				// Labels with any other pivot, such as Center, keep their alignment.
				switch(_Label.pivot)
				{
				case UIWidget.Pivot.Left:
				case UIWidget.Pivot.Right:
					switch(language)
					{
					case Language.Portuguese:
						_Label.pivot = UIWidget.Pivot.Right;
						break;
					default:
						_Label.pivot = UIWidget.Pivot.Left;
						break;
					}
					break;
				default:
					break;
				}
			}

			if(null==quest_Text){
				LoadQuest_Text(true);
			}
			if(quest_Text.Count <= idx)
			{
				return string.Empty;
			}
			
			// Korean (1) reads entry 0. A negative idx is not guarded and throws.
			return quest_Text[idx].QuestTitle[(int)language - 1];
		}

		/// <summary>
		/// The quest order text works like Text_QuestTitleGetText, with the same pivot handling,
		/// reading QuestOrder instead.
		/// </summary>
		public static string Text_QuestOrderGetText(UILabel _Label, int idx)
		{
			if(_Label != null)
			{
				switch(_Label.pivot)
				{
				case UIWidget.Pivot.Left:
				case UIWidget.Pivot.Right:
					switch(language)
					{
						case Language.Portuguese:
						_Label.pivot = UIWidget.Pivot.Right;
						break;
					default:
						_Label.pivot = UIWidget.Pivot.Left;
						break;
					}
					break;
				default:
					break;
				}
			}


			if(null==quest_Text){
				LoadQuest_Text(true);
			}
			if(quest_Text.Count <= idx)
			{
				return string.Empty;
			}
			
			// An idx at or past Count returns string.Empty. Otherwise the entry at language - 1 is
			// returned.
			return quest_Text[idx].QuestOrder[(int)language - 1];
		}

		/// <summary>
		/// One row of package_Info. Prices and the product code stay strings, followed by five item
		/// type/product/value triples.
		/// </summary>
		public class Package_Info
		{
			public const int STEP_CNT = 5;
			public int index;
			public int packageText;
			public int packageInfo;
			public string fixedPrice;
			public string discountedPrice;
			public string productCode;
			public int probability;
			public int[] itemType = new int[STEP_CNT];
			public int[] itemProduct = new int[STEP_CNT];
			public int[] itemValue = new int[STEP_CNT];
		}

		public static List<Package_Info> package_Info = new List<Package_Info>();

		/// <summary>
		/// Fills package_Info. Each row has 7 leading columns and 5 triples, 22 columns in all.
		/// </summary>
		public static void LoadPackage_Info( bool _Crypt )
		{	
			if ( 0 < package_Info.Count )
			{
				if ( Debug.isDebugBuild )
					Debug.Log( "TableMgr : package_Info is already loaded" );
				return;
			}
			
			System.IO.StringReader sr = new System.IO.StringReader( Resources.Load( "11_table/" + "package_Info" ).ToString() );
			int cnt = 0;
			string enStr = "";
			
			while(true)
			{
				enStr = sr.ReadLine();
				if ( null==enStr )
					break;
				
				if ( _Crypt == true )
					enStr = CryptUtil.AESDecryptString( enStr, TABLE_CRYPT_KEY );
				string[] Temp = enStr.Split( ',' );
				int idx = 0;
				
				if ( (0 != cnt) && (0 != Temp.Length) )
				{
					Package_Info new_package_Info = new Package_Info();
					new_package_Info.index = int.Parse( Temp[ idx++ ] );
					new_package_Info.packageText = int.Parse( Temp[ idx++ ] );
					new_package_Info.packageInfo = int.Parse( Temp[ idx++ ] );
					new_package_Info.fixedPrice = Temp[ idx++ ];
					new_package_Info.discountedPrice = Temp[ idx++ ];
					new_package_Info.productCode = Temp[ idx++ ];
					new_package_Info.probability = int.Parse( Temp[ idx++ ] );

					// Each of the five items takes three consecutive columns: type, product and
					// value.
					for ( int i=0; i<Package_Info.STEP_CNT; ++i )
					{
						new_package_Info.itemType[ i ] = int.Parse( Temp[ idx++ ] );
						new_package_Info.itemProduct[ i ] = int.Parse( Temp[ idx++ ] );
						new_package_Info.itemValue[ i ] = int.Parse( Temp[ idx++ ] );
					}
					
					package_Info.Add( new_package_Info );
				}
				
				cnt++;
			}
			
			sr.Close();
		}

		/// <summary>
		/// Loads every table once per run, decrypting all of them with TABLE_CRYPT_KEY. It then
		/// refreshes the daily quests and sets loaded, so later calls return without work.
		/// </summary>
		public static void LoadAll()
		{
			// 로드 한번만 하면 어디서든 테이블을 참조할 수 있도록 
			// LoadProcessingScene에서 로드하던 파일을 이쪽으로 이관.
			//////////////////////////////////////////////////////////////////////////////
			if(false == loaded)
			{			
				// The order matters where tables depend on one another. The research tab, type and
				// institute loaders must run in that order, and the daily quest table must load
				// before CheckDailyQuest.
				LoadFighter(true);			// 전투기 승급 전
				LoadFighterReinforce(true);	// 전투기 승급 후
				LoadNPC(true);
				LoadNPCWeapon(true);
				LoadEpisode(true);
				LoadMission(true);
				LoadMissionText(true);
				LoadMissionReward(true);
				LoadItemConsumable(true);
				LoadItem(true);
				LoadItemDropBox(true);
				LoadItemDropRate(true);
				LoadTextUI(true);
				LoadTextMessage(true);
				LoadShopExchange(true);
				LoadShopFighter(true);
				LoadShopBattleZone(true);
				// Sizes the link arrays that the next two loaders fill.
				LoadResearchTab(true);	// 전투기 연구 탭 정보
				LoadResearchType(true); // 전투기 연구 타입 정보
				LoadResearchInstitute( true );
				LoadInitialization_info( true );
				LoadRepair_Info( true );
				LoadQuest_Info( true );
				LoadQuest_Text( true );
				LoadDailyQuest_Info( true );

				LoadPackage_Info( true );

				// Uses the daily quest groups loaded just above to reroll the slots when the date
				// has changed.
				CheckDailyQuest();

				// Set last, so a load that throws partway leaves loaded false.
				loaded = true;
			}
		}

		//encrypt Function
		public static string Key2()
		{
			// One of four fragments that KeyData joins in the order 0, 1, 2, 3.
			return "KEYPART2";
		}

		/// <summary>
		/// Returns the byte at offset in currentByteArr and advances offset by one.
		/// </summary>
		public static byte ByteAtOffset(ref int offset)
		{
			int off = offset;
			offset++;
			return currentByteArr[off];
		}
		
		/// <summary>
		/// Reads a little-endian short at offset and advances the offset by 2.
		/// </summary>
		public static short ShortAtOffset(ref int offset)
		{
			int off = offset;
			offset += 2;
			return ByteToInt16(off);
		}
		
		/// <summary>
		/// Reads a little-endian int at offset and advances the offset by 4.
		/// </summary>
		public static int IntAtOffset(ref int offset)
		{
			int off = offset;
			offset += 4;
			return ByteToInt32(off);
		}
		
		/// <summary>
		/// Reads a little-endian long from currentByteArr and advances the offset by 8.
		/// </summary>
		public static long LongAtOffset(ref int offset)
		{
			int off = offset;
			offset += 8;
			return ByteToInt64(off);
		}

		/// <summary>
		/// Reads a long from saveData instead of currentByteArr. LoadForDecrypt uses it, and each
		/// call advances the offset by 8.
		/// </summary>
		public static long LongAtOffsetSaveData(ref int offset)
		{
			int off = offset;
			offset += 8;
			return ByteToInt64SaveData(off);
		}
		/// <summary>
		/// Reads a 2-byte length, then that many UTF-8 bytes. The offset moves past both, so a
		/// length of 5 at offset 10 leaves offset at 17.
		/// </summary>
		public static string StringAtOffset(ref int offset)
		{
			short strLen = ByteToInt16(offset);
			offset += 2;
			int off = offset;
			offset += strLen;
			return BytesToStr(off, strLen);
		}

		/// <summary>
		/// The first fragment of the save key returned by KeyData.
		/// </summary>
		public static string Key0()
		{
			return "KEYPART0";
		}

		/// <summary>
		/// ASCII encoding turns any char above 127 into '?', so such text does not round-trip.
		/// </summary>
		public static byte[] StrToBytes(string str)
		{
			System.Text.ASCIIEncoding encoding=new System.Text.ASCIIEncoding();
			return encoding.GetBytes(str);
		}
		
		/// <summary>
		/// Decodes the whole array as ASCII. Bytes above 127 become '?'.
		/// </summary>
		public static string BytesToStr(byte[] byteArray)
		{
			System.Text.ASCIIEncoding encoding=new System.Text.ASCIIEncoding();
			return encoding.GetString(byteArray);
		}

		/// <summary>
		/// Decodes len bytes of currentByteArr from offset as UTF-8, using the shared encoder.
		/// </summary>
		public static string BytesToStr(int offset, int len)
		{
			return encoding.GetString(currentByteArr, offset, len);
		}
		
		/// <summary>
		/// Assembles eight bytes, least significant first. Bytes 01 02 00 00 00 00 00 00 give
		/// 0x0201, which is 513.
		/// </summary>
		public static long ByteToInt64(int idx)
		{
			return (currentByteArr[idx] & 0xFFL)|((currentByteArr[ 1 + idx] & 0xFFL) << 0x08)|((currentByteArr[ 2 + idx] & 0xFFL) << 0x10)|((currentByteArr[ 3 + idx] & 0xFFL) << 0x18)|((currentByteArr[ 4 + idx] & 0xFFL) << 0x20)|((currentByteArr[ 5 + idx] & 0xFFL) << 0x28)|((currentByteArr[ 6 + idx] & 0xFFL) << 0x30)|((currentByteArr[ 7 + idx] & 0xFFL) << 0x38);
		}

		/// <summary>
		/// The last fragment that KeyData appends.
		/// </summary>
		public static string Key3()
		{
			return "KEYPART3";
		}

		/// <summary>
		/// Same little-endian assembly as ByteToInt64, but over saveData. idx + 7 must be inside
		/// the buffer.
		/// </summary>
		public static long ByteToInt64SaveData(int idx)
		{
			return (saveData[idx] & 0xFFL)|((saveData[ 1 + idx] & 0xFFL) << 0x08)|((saveData[ 2 + idx] & 0xFFL) << 0x10)|((saveData[ 3 + idx] & 0xFFL) << 0x18)|((saveData[ 4 + idx] & 0xFFL) << 0x20)|((saveData[ 5 + idx] & 0xFFL) << 0x28)|((saveData[ 6 + idx] & 0xFFL) << 0x30)|((saveData[ 7 + idx] & 0xFFL) << 0x38);
		}
		
		/// <summary>
		/// Writes src least significant byte first. 258 becomes 02 01 00 00 00 00 00 00, and idx
		/// advances by 8.
		/// </summary>
		public static void Int64ToByte(long src, ref int idx)
		{
			currentByteArr[idx] = (byte)(0xFFL & src);
			currentByteArr[1 + idx] = (byte)(0xFFL & (src >> 0x08));
			currentByteArr[2 + idx] = (byte)(0xFFL & (src >> 0x10));
			currentByteArr[3 + idx] = (byte)(0xFFL & (src >> 0x18));
			currentByteArr[4 + idx] = (byte)(0xFFL & (src >> 0x20));
			currentByteArr[5 + idx] = (byte)(0xFFL & (src >> 0x28));
			currentByteArr[6 + idx] = (byte)(0xFFL & (src >> 0x30));
			currentByteArr[7 + idx] = (byte)(0xFFL & (src >> 0x38));
			idx += 8;
		}

		/// <summary>
		/// Same encoding as Int64ToByte, written into saveData. SaveForEncrypt uses it for the
		/// counters and the user values.
		/// </summary>
		public static void Int64ToByteSaveData(long src, ref int idx)
		{
			saveData[idx] = (byte)(0xFFL & src);
			saveData[1 + idx] = (byte)(0xFFL & (src >> 0x08));
			saveData[2 + idx] = (byte)(0xFFL & (src >> 0x10));
			saveData[3 + idx] = (byte)(0xFFL & (src >> 0x18));
			saveData[4 + idx] = (byte)(0xFFL & (src >> 0x20));
			saveData[5 + idx] = (byte)(0xFFL & (src >> 0x28));
			saveData[6 + idx] = (byte)(0xFFL & (src >> 0x30));
			saveData[7 + idx] = (byte)(0xFFL & (src >> 0x38));
			idx += 8;
		}
		
		/// <summary>
		/// Builds an int from four bytes, least significant first. FF FF FF FF gives -1, and 01 00
		/// 00 00 gives 1.
		/// </summary>
		public static int ByteToInt32(int idx)
		{
			return (currentByteArr[idx] & 0xFF) | ((currentByteArr[1 + idx] & 0xFF) << 8) | ((currentByteArr[2 + idx] & 0xFF) << 16) | ((currentByteArr[3 + idx] & 0xFF) << 24);
		}

		/// <summary>
		/// Same decoding as ByteToInt32(int), over a caller-supplied array. LoadForDecrypt reads
		/// userItems this way.
		/// </summary>
		public static int ByteToInt32( int idx, ref byte[] src )
		{
			return (src[idx] & 0xFF) | ((src[1 + idx] & 0xFF) << 8) | ((src[2 + idx] & 0xFF) << 16) | ((src[3 + idx] & 0xFF) << 24);
		}

		/// <summary>
		/// The second fragment that KeyData appends.
		/// </summary>
		public static string Key1()
		{
			return "KEYPART1";
		}
		
		/// <summary>
		/// Writes src as four little-endian bytes into currentByteArr and advances idx by 4.
		/// </summary>
		public static void Int32ToByte(int src, ref int idx)
		{
			currentByteArr[idx] = (byte)(0xFF & src);
			currentByteArr[1 + idx] = (byte)(0xFF & (src >> 8));
			currentByteArr[2 + idx] = (byte)(0xFF & (src >> 16));
			currentByteArr[3 + idx] = (byte)(0xFF & (src >> 24));
			idx += 4;
		}

		/// <summary>
		/// Writes four little-endian bytes into dst and advances idx by 4. SaveForEncrypt stores
		/// item counts with it.
		/// </summary>
		public static void Int32ToByte( int src, ref byte[] dst, ref int idx )
		{
			dst[idx] = (byte)(0xFF & src);
			dst[1 + idx] = (byte)(0xFF & (src >> 8));
			dst[2 + idx] = (byte)(0xFF & (src >> 16));
			dst[3 + idx] = (byte)(0xFF & (src >> 24));
			idx += 4;
		}

		/// <summary>
		/// Combines two bytes and casts to short, so 00 80 becomes -32768 and FF 7F becomes 32767.
		/// </summary>
		public static short ByteToInt16(int idx)
		{
			return (short)((currentByteArr[idx] & 0xFF) | ((currentByteArr[1 + idx] & 0xFF) << 8));
		}
		
		/// <summary>
		/// Writes src as two little-endian bytes and advances idx by 2.
		/// </summary>
		public static void Int16ToByte(short src, ref int idx)
		{
			currentByteArr[idx] = (byte)(0xFF & src);
			currentByteArr[1 + idx] = (byte)(0xFF & (src >> 8));
			idx += 2;
		}

		/// <summary>
		/// Builds the local save key from the four fragments. RijndaelManaged accepts only 16-, 24-
		/// or 32-byte keys, so the UTF-8 length of this string must be one of those.
		/// </summary>
		public static string KeyData()
		{
			return Key0() + Key1() + Key2() + Key3();
		}
		
		/// <summary>
		/// The key used only by ClientToServerEncrypt and ServerToClientDecrypt.
		/// </summary>
		public static string KeyDataServer()		
		{
			return "PLACEHOLDER_KEY0";
		}
		
		/// <summary>
		/// Encrypts with AES in ECB mode and PKCS7 padding. The output length is the input length
		/// rounded up to the next multiple of 16, plus a full 16-byte block when the input is
		/// already a multiple of 16.
		/// </summary>
		public static byte[] Encrypt(byte[] toEncrypt, string key)		
		{		
			byte[] keyArray = encoding.GetBytes(key);		
			RijndaelManaged rDel = new RijndaelManaged();		
			rDel.Key = keyArray;		
			rDel.Mode = CipherMode.ECB;		
			rDel.Padding = PaddingMode.PKCS7;		
			ICryptoTransform cTransform = rDel.CreateEncryptor();		
			return cTransform.TransformFinalBlock(toEncrypt, 0, toEncrypt.Length);		
		}		
		
		/// <summary>
		/// Reverses Encrypt with the same key, mode and padding, and returns the plaintext without
		/// its padding.
		/// </summary>
		public static byte[] Decrypt(byte[] toDecrypt, string key)		
		{		
			byte[] keyArray = encoding.GetBytes(key);		
			RijndaelManaged rDel = new RijndaelManaged();		
			rDel.Key = keyArray;		
			rDel.Mode = CipherMode.ECB;		
			rDel.Padding = PaddingMode.PKCS7;		
			ICryptoTransform cTransform = rDel.CreateDecryptor();		
			return cTransform.TransformFinalBlock(toDecrypt, 0, toDecrypt.Length);		
		}		
		
		/// <summary>
		/// Encrypts the UTF-8 bytes of toEncrypt with the server key and returns lowercase hex, two
		/// digits per byte. A 5-byte input pads to one 16-byte block, giving 32 hex characters.
		/// </summary>
		public static string ClientToServerEncrypt(string toEncrypt)		
		{		
			byte[] keyArray = encoding.GetBytes(KeyDataServer());		
			byte[] toEncryptArray = encoding.GetBytes( toEncrypt);		
			RijndaelManaged rDel = new RijndaelManaged();		
			rDel.Key = keyArray;		
			rDel.Mode = CipherMode.ECB;		
			rDel.Padding = PaddingMode.PKCS7;		
			ICryptoTransform cTransform = rDel.CreateEncryptor();		
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

			string resultHexString = string.Empty;

			for ( int i = 0; i < resultArray.Length; ++i )
			{
				// Each ciphertext byte becomes two lowercase hex digits, so 10 gives "0a".
				resultHexString += string.Format( "{0:x2}", Convert.ToUInt32( resultArray[ i ].ToString() ) );
			}
			
			return resultHexString;
		}
		        
		/// <summary>
		/// Turns a hex string back into bytes, decrypts them with the server key and decodes the
		/// result as UTF-8. It is the inverse of ClientToServerEncrypt.
		/// </summary>
		public static string ServerToClientDecrypt(string hexString)        
		{        
			byte[] keyArray = encoding.GetBytes(KeyDataServer());      

			// An odd length is only logged. The byte count below is Length / 2, so the final
			// unpaired character is left out of the conversion.
			if (0 != hexString.Length % 2)
			{        
				Debug.Log("Convert Hex String Error!!");
			}         
			
			// Each pair of hex digits is parsed with the invariant culture, so "FF" and "ff" both
			// give 255.
			byte[] toDecryptArray = new byte[hexString.Length / 2];  

			for (int i = 0; i < toDecryptArray.Length; ++i) 
			{ 
				string hexChar = hexString.Substring(i * 2, 2);
				toDecryptArray[i] =  byte.Parse(hexChar, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture); 
			} 
			
			RijndaelManaged rDel = new RijndaelManaged();
			rDel.Key = keyArray;        
			rDel.Mode = CipherMode.ECB;        
			rDel.Padding = PaddingMode.PKCS7;        
			ICryptoTransform cTransform = rDel.CreateDecryptor();        
			byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);     
			return encoding.GetString(resultArray);        
		}

		/// <summary>
		/// Writes each char code as hex with at least two digits, so "AB" gives "4142". A char
		/// above 0xFF produces more than two digits.
		/// </summary>
		public static string ConvertStringToHex( string asciiString)
		{
			string hex = string.Empty;

			foreach ( char c in asciiString )
			{
				int tmp = (int)c;
				// The x2 format sets a minimum width, not a maximum. Only codes up to 0xFF are
				// guaranteed two characters.
				hex += string.Format( "{0:x2}", Convert.ToUInt32( tmp.ToString() ) );
			}

			return hex;
		}        

		/// <summary>
		/// Consumes two hex digits at a time and turns each pair into one char, so "4142" gives
		/// "AB". An odd-length input fails when the last single digit is taken with Substring(0,
		/// 2).
		/// </summary>
		public static string ConvertHexToString(string HexValue)     
		{     
			
			string StrValue = string.Empty;        
			
			while (HexValue.Length > 0)        
			{        
				StrValue += System.Convert.ToChar(System.Convert.ToUInt32(HexValue.Substring(0, 2), 16)).ToString();      
				HexValue = HexValue.Substring(2, HexValue.Length - 2);    
			}         
			return StrValue; 
		}

		/// <summary>
		/// Parses text such as "[3:5]" into iarr by stripping the brackets and splitting on ':'. It
		/// fills exactly iarr.Length entries, so fewer parts throws. "[]" leaves the array
		/// unchanged.
		/// </summary>
		public static void ConvertString( ref int[] iarr, ref string s )
		{
			char[] removeChar = { '[', ']' };

			// Only the exact text "[]" is skipped. Any other content goes to Split and int.Parse.
			if ( "[]" != s )
			{
				string trim = s.Trim( removeChar );
				string[] varArr = trim.Split( ':' );

				// The loop length is iarr.Length, so parts beyond it are ignored.
				for ( int i = 0; i < iarr.Length; ++i )
				{
					iarr[ i ] = int.Parse( varArr[ i ] );
				}
			}

			return ;
		}

		/// <summary>
		/// A float variant that loops over the number of parts instead of the array length, so iarr
		/// needs at least as many slots as the text has parts.
		/// </summary>
		public static void ConvertString( ref float[] iarr, ref string s )
		{
			char[] removeChar = { '[', ']' };

			if ( "[]" != s )
			{
				string trim = s.Trim( removeChar );
				string[] varArr = trim.Split( ':' );

				for ( int i = 0; i < varArr.Length; ++i )
				{
					iarr[ i ] = float.Parse( varArr[ i ] );
				}
			}
		}

		/// <summary>
		/// BitConverter emits uppercase pairs separated by dashes. Removing the dashes turns {0x0A,
		/// 0xFF} into "0AFF".
		/// </summary>
		public static string ByteArrayToString(byte[] ba)
		{
			string hex = System.BitConverter.ToString( ba );
			return hex.Replace( "-", "" );
		}

		/// <summary>
		/// Reads two hex digits per byte, so "0AFF" gives {0x0A, 0xFF}. An odd length makes the
		/// last Substring call throw.
		/// </summary>
		public static byte[] StringToByteArray(string hex)
		{
			int NumberChars = hex.Length;
			byte[] bytes = new byte[NumberChars / 2];
			for ( int i = 0; i < NumberChars; i += 2 )
				bytes[ i / 2 ] = System.Convert.ToByte( hex.Substring( i, 2 ), 16 );
			return bytes;
		}

		/********************************* 로컬 퀘스트 저장 ***************************/
		public static void LocalQuestSave()
		{
			// Serializes the quest progress and level arrays as JSON under the keys questnow and
			// questlv. LocalQuestLoad reads back the same keys.
			System.Collections.Hashtable result = new System.Collections.Hashtable();
			result.Add( "questnow", Constant.Instance.questNow );
			result.Add( "questlv", Constant.Instance.questLV );

			string json = MiniJSON.jsonEncode( result );

			// The JSON is AES-encrypted with QUEST_CRYPT_KEY before it is written, and
			// LocalQuestLoad decrypts it with the same key.
			string code = CryptUtil.AESEncryptString( json, QUEST_CRYPT_KEY );

			// FileMode.Create truncates the quest file. The encrypted text is written as a single
			// line.
			System.IO.FileStream fileOpen = new System.IO.FileStream( Application.persistentDataPath + "/" + "velrovoAir Battle Quest.bytes", System.IO.FileMode.Create );
			System.IO.StreamWriter writeFile = new System.IO.StreamWriter( fileOpen );
			writeFile.WriteLine( code );//string형식으로 바이트 저장  

			writeFile.Close();
			fileOpen.Close();
		}

		/// <summary>
		/// Restores quest progress when the quest file exists, and does nothing otherwise. Entries
		/// are copied up to the JSON array lengths, so the target arrays must be at least that
		/// long.
		/// </summary>
		public static void LocalQuestLoad()
		{
			if ( System.IO.File.Exists( Application.persistentDataPath + "/" + "velrovoAir Battle Quest.bytes" ) )
			{
				using ( System.IO.FileStream fileOpen = new System.IO.FileStream( Application.persistentDataPath + "/" + "velrovoAir Battle Quest.bytes", System.IO.FileMode.Open) )
				using ( System.IO.StreamReader readFile = new System.IO.StreamReader(fileOpen) )
				{
					// Reads the whole file, including the line break written by WriteLine, and
					// decrypts it.
					string json = CryptUtil.AESDecryptString( readFile.ReadToEnd(), QUEST_CRYPT_KEY );

					SimpleJSON.JSONNode json_data = SimpleJSON.JSON.Parse( json );

					// If parsing yields null, nothing is copied and the in-memory quest arrays
					// keep their values.
					if ( json_data != null )
					{
						// Each JSON element is converted to its string form and parsed as an int.
						for ( int i = 0; i < json_data[ "questnow" ].Count; i++ )
						{
							Constant.Instance.questNow[ i ] = int.Parse( json_data[ "questnow" ][ i ] );
						}

						for ( int i = 0; i < json_data[ "questlv" ].Count; i++ )
						{
							Constant.Instance.questLV[ i ] = int.Parse( json_data[ "questlv" ][ i ] );
						}
					}
				}
			}
		}
		/********************************* 로컬 퀘스트 저장 ***************************/

		/********************************  로컬 데일리 퀘스트  *************************/
		public static void LocalDailyQuestSave()
		{
			// Serializes the three daily-quest arrays under dailyquestnow, dailyquestnum and
			// dailyquestclear, then encrypts and writes them like LocalQuestSave.
			System.Collections.Hashtable result = new System.Collections.Hashtable();
			result.Add( "dailyquestnow", Constant.Instance.dailyQuestNow );
			result.Add( "dailyquestnum", Constant.Instance.dailyQuestNum );
			result.Add( "dailyquestclear", Constant.Instance.dailyQuestClear );
			
			string json = MiniJSON.jsonEncode(result);
			
			string code = CryptUtil.AESEncryptString( json, QUEST_CRYPT_KEY );
			
			System.IO.FileStream fileOpen = new System.IO.FileStream( Application.persistentDataPath + "/" + "velrovoAir Battle Daily Quest.bytes", System.IO.FileMode.Create );
			System.IO.StreamWriter writeFile = new System.IO.StreamWriter( fileOpen );
			writeFile.WriteLine( code );//string형식으로 바이트 저장  
			
			writeFile.Close();
			fileOpen.Close();
		}
		
		/// <summary>
		/// Restores the daily-quest arrays from their encrypted JSON file when it exists. The clear
		/// flags are parsed from "true"/"false" text.
		/// </summary>
		public static void LocalDailyQuestLoad()
		{
			if ( System.IO.File.Exists( Application.persistentDataPath + "/" + "velrovoAir Battle Daily Quest.bytes" ) )
			{
				using ( System.IO.FileStream fileOpen = new System.IO.FileStream( Application.persistentDataPath + "/" + "velrovoAir Battle Daily Quest.bytes", System.IO.FileMode.Open) )
				using ( System.IO.StreamReader readFile = new System.IO.StreamReader(fileOpen) )
				{
					string json = CryptUtil.AESDecryptString( readFile.ReadToEnd(), QUEST_CRYPT_KEY );
					SimpleJSON.JSONNode json_data = SimpleJSON.JSON.Parse(json);
				
					if ( json_data != null )
					{
						for ( int i = 0; i < json_data[ "dailyquestnow" ].Count; i++ )
						{
							Constant.Instance.dailyQuestNow[ i ] = int.Parse( json_data[ "dailyquestnow" ][ i ] );
						}
					
						for ( int i = 0; i < json_data[ "dailyquestnum" ].Count; i++ )
						{
							Constant.Instance.dailyQuestNum[ i ] = int.Parse( json_data[ "dailyquestnum" ][ i ] );
						}
					
						for ( int i = 0; i < json_data[ "dailyquestclear" ].Count; i++ )
						{
							// bool.Parse accepts only text that reads as true or false, so a
							// malformed entry throws.
							Constant.Instance.dailyQuestClear[ i ] = bool.Parse( json_data[ "dailyquestclear" ][ i ] );
						}
					}
				}
			}
		}
		/********************************  로컬 데일리 퀘스트  *************************/
		/********************************    일퀘 리셋체크     *********************** */
		public static void CheckDailyQuest()
		{
			// Reads the last reset date. On a fresh install both values are 0, which never matches
			// today, so the first call always rerolls.
			dailyQuestMonth = PlayerPrefs.GetInt("dailyQuestMonth");
			dailyQuestDay = PlayerPrefs.GetInt("dailyQuestDay");

			// Compares only the month and the day with the current local date.
			if ( dailyQuestMonth != DateTime.Now.Month || dailyQuestDay != DateTime.Now.Day )
			{
				dailyQuestMonth = DateTime.Now.Month;
				dailyQuestDay = DateTime.Now.Day;
				for ( int i = 0; i < 5; i++ )
				{
					// Picks a random entry index in each of the five group lists. Random.Range
					// with int bounds excludes the upper bound, so a group of 4 yields 0 to 3.
					// Progress and clear flags are reset at the same time.
					Constant.Instance.dailyQuestNum[ i ] = UnityEngine.Random.Range( 0, TableMgr.dailyQuest_InfoList[ i ].Count );
					Constant.Instance.dailyQuestNow[ i ] = 0;
					Constant.Instance.dailyQuestClear[ i ] = false;
				}

				// Stores the new date so later calls on the same day leave the rolled quests
				// alone.
				PlayerPrefs.SetInt("dailyQuestMonth",dailyQuestMonth);
				PlayerPrefs.SetInt("dailyQuestDay",dailyQuestDay);
				
				// Writes the rerolled slots at once, so a restart on the same day keeps them.
				LocalDailyQuestSave();
			}
		}
		/********************************    일퀘 리셋체크     ***********************  */
	}
