/*
 * Holds the player's profile, currency, airplane, research, item and quest state in one lazily
 * created shared instance, along with service settings and the key names used to save and load
 * that state. Progress lives in plain fields. UserInit packs those fields into a JSON object under
 * the key-name fields, and SetUserStr unpacks a saved JSON string back into them. Per-airplane
 * research levels are kept in character strings (userUp, userMaxUp), where each char code is
 * startIndex plus a count; per-type counts sit in the byte array data, MAX_LAB_TYPE bytes per
 * airplane index. Currency and item updates compare old and new values to advance the quest and
 * daily-quest progress arrays before they store the new values.
 */
using System;
using System.Linq;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Only reachable through Instance, since the constructor is private.
    /// </summary>
    public class Constant
    {
        private Constant()
        {
        }

        private static Constant instance;
        /// <summary>
        /// Cached JSON copy of the user: rebuilt by UserInit, replaced by SetUserStr, and written
        /// to by the UserSet* methods.
        /// </summary>
        private JSONObject userDataMgr;

        /// <summary>
        /// The first access builds the instance and runs UserInit, so userDataMgr is already filled
        /// when the getter returns.
        /// </summary>
        public static Constant Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Constant();
                    instance.UserInit();
                }
                return instance;
            }
        }

        /// <summary>
        /// Builds a fresh JSON object from the current fields. Arrays are joined with '|' (items
        /// {3,0,5,...} become "3|0|5|..."), and data is turned into a string by
        /// TableMgr.ByteArrayToString. This overwrites any earlier userDataMgr contents, including
        /// values put there by UserSet* calls.
        /// </summary>
        public void UserInit()
        {
            SimpleJSON.JSONClass user = new SimpleJSON.JSONClass();
            user.Add(userNameKey , userName);
            user.Add(userNickKey , userNick);
            user.Add(userBPKey, userBP);
            user.Add(userGroupKey, userGroup);
            user.Add(userMKey , userM);
            user.Add(userGoldKey, userGold);
            user.Add(userAirplaneIdxKey, userAirplaneIdx);
            user.Add(userUpKey , userUp);
            user.Add(userLanKey , userLan);
            user.Add(userFreeADKey, userFreeAD);
            user.Add(userGoldCSKey, userGoldCS);
            user.Add(userMaxUpKey, userMaxUp);
            user.Add(userUPInfoKey, TableMgr.ByteArrayToString(this.data));
            user.Add(userItemsKey, string.Join("|", userItems.Select(p => p.ToString()).ToArray()));
            user.Add(questlvKey, string.Join("|", questLV.Select(p => p.ToString()).ToArray()));
            user.Add(questnowKey, string.Join("|", questNow.Select(p => p.ToString()).ToArray()));
            userDataMgr = new JSONObject(user.ToString());
        }

        /// <summary>
        /// Because UserInit runs first, the returned object mirrors the fields as they are at the
        /// time of the call.
        /// </summary>
        public JSONObject GetUser()
        {
            UserInit();
            return userDataMgr;
        }

        public string GetUserStr()
        {
            UserInit();
            return userDataMgr.ToString();
        }

        public void UpdateUserNick(string nick)
        {
            userNick = nick;
        }

        public void UpdateUser(int b, int m, int g)
        {
            // A rise in BP counts toward daily slot 3 when its quest type is 14; an unchanged
            // value passes the test but adds 0.
            if (userBP <= b)
            {
                //DAILY QUEST
                if (TableMgr.dailyQuest_InfoList[3][Constant.Instance.dailyQuestNum[3]].QuestType == 14)
                {
                    Constant.Instance.UpdateDailyQuestNow(3, b - userBP);
                }
            }

            // A drop in M is spending and feeds questNow[6] and daily type 6; a rise or no change
            // counts only for daily type 10.
            if (userM > m)
            {
                UpdateQuestNow(6, userM - m);

                //DAILY QUEST
                if (TableMgr.dailyQuest_InfoList[2][Constant.Instance.dailyQuestNum[2]].QuestType == 6)
                {
                    Constant.Instance.UpdateDailyQuestNow(2, userM - m);
                }
            }
            else
            {
                //DAILY QUEST
                if (TableMgr.dailyQuest_InfoList[2][Constant.Instance.dailyQuestNum[2]].QuestType == 10)
                {
                    Constant.Instance.UpdateDailyQuestNow(2, m - userM);
                }
            }

            // Gold spent feeds questNow[7] and daily type 7; a gain or no change counts only for
            // daily type 12.
            if (userGold > g)
            {
                UpdateQuestNow(7, userGold - g);

                //DAILY QUEST
                if (TableMgr.dailyQuest_InfoList[2][Constant.Instance.dailyQuestNum[2]].QuestType == 7)
                {
                    Constant.Instance.UpdateDailyQuestNow(2, userGold - g);
                }
            }
            else
            {
                //DAILY QUEST
                if (TableMgr.dailyQuest_InfoList[2][Constant.Instance.dailyQuestNum[2]].QuestType == 12)
                {
                    Constant.Instance.UpdateDailyQuestNow(2, g - userGold);
                }
            }
            

            userBP = b; userM = m; userGold = g;
        }

        /// <summary>
        /// Sets one airplane position to 'O' or 'X'; an idx outside the string throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void UpdateUserAir(int idx, bool onoff)
        {
            char[] ArrayStr = userAirplaneIdx.ToCharArray();
            if (onoff)
                ArrayStr[idx] = 'O';
            else
                ArrayStr[idx] =  'X';
            userAirplaneIdx = new string(ArrayStr);
        }

        public void UpdateQuestLV(int _Num)
        {
            questLV[_Num]++;
        }

        public void UpdateQuestNow(int _Num, int _Now)
        {
            questNow[_Num] += _Now;
        }

        public void UpdateDailyQuestNow(int _Num, int _Now)
        {
            dailyQuestNow[_Num] += _Now;
        }

        //airplane table version
        public bool IsUnlocked(int idx)
        {
            // Only the character '1' counts as unlocked; 'O' and 'X' both return false.
            char[] ArrayStr = userAirplaneIdx.ToCharArray();
            return ArrayStr[idx].Equals('1'); //unlocked
        }

        /// <summary>
        /// Promotes 'O' to '1'; positions holding 'X' or already '1' stay unchanged.
        /// </summary>
        public void UpdateUserAirUnlock(int idx)
        {
            char[] ArrayStr = userAirplaneIdx.ToCharArray();

            if (ArrayStr[idx].Equals('O')) //avaliable
                ArrayStr[idx] = '1';

            userAirplaneIdx = new string(ArrayStr);
        }

        // user items version
        public void UpdateItem(int idx, int ic)
        {
            // A rise in item count is added to questNow[11], and to dailyQuestNow[2] for daily
            // type 11. A drop changes no quest counter.
            if (ic > userItems[idx])
            {
                UpdateQuestNow(11, ic - userItems[idx]);

                //DAILY QUEST
                if (TableMgr.dailyQuest_InfoList[2][Constant.Instance.dailyQuestNum[2]].QuestType == 11)
                {
                    Constant.Instance.UpdateDailyQuestNow(2, ic - userItems[idx]);
                }
            }
            userItems[idx] = ic;
        }

        /***************Glob Cons*****************/
        //lab version val = 1~15, init = 0x00

        public const int MAX_LAB_TYPE   = 20;
        public byte CreateDB = 0;
        /****************************************/

        public bool isUserDataUpdate = false;
        public bool isNewVersion = false;
        /***************Glob Cons*****************/

        // Big-Power
        public int userBP = 0;
        public int userGold = 0;
        public int userGroup = 0;
        public int userFreeAD = 0;
        public int userGoldCS = 0;

        public bool IsAccountLocked = false;// 계정 블록 유무

        /// <summary>
        /// Sets airplane idx's research char to startIndex, which decodes to count 0. It then
        /// zeroes both counts in bytes MAX_LAB_TYPE*idx through that offset plus
        /// eRESEARCH_TYPE.COUNT - 1; for example, idx 2 clears bytes starting at offset 40.
        /// </summary>
        public void ResetUpInfo(int idx)
        {
            //up resetting
            char[] ArrayStr = userUp.ToCharArray();
            ArrayStr[idx] = (char)startIndex;
            userUp = new string(ArrayStr);

            //lab init
            int start_off = MAX_LAB_TYPE * idx;
            for (int i = 0, c = (int)TableMgr.eRESEARCH_TYPE.COUNT; i < c; i++ )
            {
                int next_off = start_off + i;
                Nibble.SetLow(0, ref data[next_off]);
                Nibble.SetHigh(0, ref data[next_off]);
            }
        }

        /// <summary>
        /// Stores m as a char offset by startIndex, so m 5 gives char code 40.
        /// </summary>
        public void SetMaxResearchCnt(int idx, byte m)
        {
            char[] ArrayStr = userMaxUp.ToCharArray();
            ArrayStr[idx] = (char)(m + startIndex); userMaxUp = new string(ArrayStr);
        }

        /// <summary>
        /// t picks which count in the byte to raise (0 uses Nibble.SetHigh, 1 uses Nibble.SetLow),
        /// and ti picks the byte within airplane idx's block. The method returns false and changes
        /// nothing when t is outside 0..1 or any limit check fails.
        /// </summary>
        public bool UpdateUpInfo(int idx, int t, int ti)
        {
            if (t < 0 || t > 1) return false;

            char[] ArrayStr = userUp.ToCharArray();
            byte up = (byte)ArrayStr[idx];
            // A char one past endIndex, such as the default 'X' (code 88) in userUp, is read as
            // startIndex, meaning no research yet.
            up = (up == endIndex + 1) ? startIndex : up;

            int start_off = MAX_LAB_TYPE * idx;
            int off = start_off + ti;
            int[] cnt = UserGetUPInfo(off);

            // Rejects a level char outside startIndex..endIndex, a level above the table's
            // MaxResearch or above GetMaxResearchCnt, and a byte where either count is 15 or the
            // two together reach 15. Example: idx 1, ti 3, t 0, with userUp[1] 'X' and data[23]
            // empty, passes; the type-0 count in data[23] becomes 1 and userUp[1] becomes char 36.
            if (up < startIndex || up > endIndex ||(up - startIndex) > TableMgr.fighter[idx].MaxResearch || (up - startIndex) > GetMaxResearchCnt(idx)
                ||cnt[0] == 15 || cnt[1] == 15 || (cnt[0] + cnt[1]) >= 15)
            {
                return false;
            }
            else
            {
                //Update Upinfo & infoIndex
                if (t == 0) Nibble.SetHigh(++cnt[t], ref data[off]);
                else Nibble.SetLow(++cnt[t], ref data[off]);

                ArrayStr[idx] = (char)(++up);
                userUp = new string(ArrayStr);
            }

            return true;
        }

        /// <summary>
        /// Sums both counts over all MAX_LAB_TYPE bytes of airplane idx, not only the first
        /// eRESEARCH_TYPE.COUNT of them.
        /// </summary>
        public int GetUPInfoTotalCnt(int idx)
        {
            int start_off = MAX_LAB_TYPE * idx; int end_off = MAX_LAB_TYPE * (idx + 1);
            int ret = 0;
            for (; start_off < end_off; start_off++ )
                ret += UserGetUPInfoCnt(start_off);
            return ret;
        }

        /// <summary>
        /// Decodes the level char, with an unset 'X' giving 0. If the result exceeds the table's
        /// MaxResearch, it is rebuilt from the stored counts, capped at MaxResearch, and written
        /// back. Example: with MaxResearch 10, stored char 47 reads as 12; if the counts total 8,
        /// the method returns 8 and stores char 43.
        /// </summary>
        public int GetResearchCnt(int idx)
        {
            char[] ArrayStr = userUp.ToCharArray();

            int ret = ArrayStr[idx];
            ret = ret == endIndex + 1 ? 0 : ArrayStr[idx] - startIndex;


            if (ret > TableMgr.fighter[idx].MaxResearch)
            {
                //Update the shared current cnt, up status
                int tcnt = GetUPInfoTotalCnt(idx);

                if (tcnt > TableMgr.fighter[idx].MaxResearch)
                {
                    ret = TableMgr.fighter[idx].MaxResearch;
                }
                else ret = tcnt;

                ArrayStr[idx] = (char)(ret + startIndex);
                userUp = new string(ArrayStr);
            }

            return ret;
        }

        /// <summary>
        /// An unset char gets the table's MaxResearch, which is written back. A stored value above
        /// that limit is clamped and written back, so later reads agree with the table.
        /// </summary>
        public int GetMaxResearchCnt(int idx)
        {
            char[] ArrayStr = userMaxUp.ToCharArray();
            int ret = ArrayStr[idx];

            if (ret == endIndex+1)
            {
                ret = TableMgr.fighter[idx].MaxResearch;
                ArrayStr[idx] = (char)(ret + startIndex);
                userMaxUp = new string(ArrayStr);
            }
            else
            {
                ret -= startIndex;
                if (ret > TableMgr.fighter[idx].MaxResearch)
                {
                    ret = TableMgr.fighter[idx].MaxResearch;
                    ArrayStr[idx] = (char)(ret + startIndex);
                    userMaxUp = new string(ArrayStr);
                }
            }
            return ret;
        }

        /// <summary>
        /// Both calls may rewrite userUp or userMaxUp as a side effect.
        /// </summary>
        public bool isMaxResearch(int idx)
        {
            return GetResearchCnt(idx) == GetMaxResearchCnt(idx);
        }

        /// <summary>
        /// A negative pt returns 0. Item type 1 reports M, type 2 reports gold, type 3 reports the
        /// owned count of that item, and any other type reports 0.
        /// </summary>
        public int GetUserItemCnt(int pt)//Only for Shop selling item by using M and Gold
        {
            int ic = 0;
            if (pt >= 0)
            {
                int t = TableMgr.item_info[pt].ItemType;
                switch (t)
                {
                    case 1: ic = userM; break;
                    case 2: ic = userGold; break;
                    case 3: ic = userItems[pt]; break;
                }
            }
            
            return ic;
        }
        
        //five value is important!
        public string gameName =  "velrovo";
        public string rankName = "ww1-global-all";
        public string rankScoreId = string.Empty;
        public string description = "ww1";
        public string userName = "Air Battle";
        public string userNick = "Air Battle: World War";
        public int userM = 500;
        /// <summary>
        /// Per-airplane state: 'X' not available, 'O' available, '1' unlocked, as read and written
        /// by the airplane methods above.
        /// </summary>
        public string userAirplaneIdx = "OXXXXXXXOXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
        /// <summary>
        /// One char per airplane. 'X' here is code 88, which is endIndex + 1, so the research
        /// methods treat it as unset.
        /// </summary>
        public string userUp = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX"; 
        public string userMaxUp = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
        public string userLan = "UN";
        public byte[] saveData1 = new byte[1024];
        public byte[] saveData2 = new byte[1024];
        /// <summary>
        /// Research counts, MAX_LAB_TYPE bytes per airplane, so 1000 bytes cover airplane indices 0
        /// to 49.
        /// </summary>
        public byte[] data = new byte[1000];
        public int[] userItems = new int[100];
        public int[] questLV = new int[20];
        public int[] questNow = new int[20];
        /// <summary>
        /// For each daily slot, the index into TableMgr.dailyQuest_InfoList of the active quest,
        /// used by the QuestType checks.
        /// </summary>
        public int[] dailyQuestNum = new int[5];
        public int[] dailyQuestNow = new int[5];
        public bool[] dailyQuestClear = new bool[5];

        //etc version
        public int APP_VERSION = 24;
        public string playGoogleURL = "https://play.google.com/store/apps/details?id=com.velrovo.fenvalin";
        public string GOOGLE_AD_ID_AD = "<GOOGLE_AD_UNIT_ID_AD>";
        public string GOOGLE_AD_ID_RESULT = "<GOOGLE_AD_UNIT_ID_RESULT>";
        public string unityAD = "<UNITY_ADS_GAME_ID>";
        public string APP_VERSION_KEY = "APP_VER";
        public string playGoogleURLKey = "URL";
        public string apiKey = "<APP42_API_KEY>";
        public string secretKey = "<APP42_SECRET_KEY>";

        public string googleProjectNo = "<GOOGLE_PROJECT_NUMBER>";
        public string googleADKey = "GoogleAD";
        public string googleADResultKey = "googleADResult";
        public string unityADKey = "UnityAD";
        public string koreaMCC = "450";
        public string mcc = string.Empty;
        public bool isConnect = true;

        /// <summary>
        /// JSON key names shared by UserInit, SetUserStr and the UserSet* methods.
        /// </summary>
        public string userAirplaneIdxKey = "AIR";
        public string userUpKey = "UP";
        public string userLanKey = "Lan";
        public string userFreeADKey = "AD";
        public string userGoldCSKey = "goldcs";
        public string userNameKey = "UUID";
        public string userBPKey = "bp";
        public string userGroupKey = "group";
        public string userMKey = "m";
        public string userGoldKey = "gold";

        public string userNickKey = "nick";
        public string userMaxUpKey = "MAX_UP";
        private string userUPInfoKey = "UPInfo";
        public string userItemsKey = "userItems";
        public string questlvKey = "questlv";
        public string questnowKey = "questnow";
        
        public string sessionId = string.Empty, emailId = "@fenvalin.example", updateEmailId = "updateemail@fenvalin.example";
        public string password = "<USER_PASSWORD>";
        public string dbName = "WW1DB";
        public string docId = string.Empty;
        public string docidMailbox = string.Empty;
        public string scoreId = "<SCORE_ID>";

        public string json = "{\"AppName\":\"devApp\",\"AppId\":\"123hg4bdb\"}";
        public string key = "<Enter_The_Key>";
        public string val = "<Enter_The_Value>";
        public string newJson = "{'AppName':'RealeaseApp'}";
        public string channelName = "Dietrun_channel_name";
        public string deviceId = "<Enter_the_deviceId>";
        public string message = "ww1_the_message";
        public string deviceToken = string.Empty;
        public string itemId = "review_the_itemId";
        public string reviewId = "<Enter_the_reviewId>";
        public int max = 5;
        public int rating = 3;
        public int offSet = 1;

        public string customServiceName = "Attendance";
        public string rewardName = "Reward_Name_test";
        public string attributeName = "Session_Attribute_Name_test";
        public string attributeValue = "Session_Attribute_Value_test";
        public bool isCreate = true;

        public string module = "<Enter_Your_Module>";
        public string eventName = "<Enter_Event_Name>";
        public string emailHost = "<Enter_the_email_host>";
        public long emailPort = 465;
        public string mailId = "<Enter_Your_EmailId>";
        public string emailPassword = "<Enter_email_password>";
        public bool isSSL = true;
        public string sendTo = "<Enter_Receiver_EMailId>";
        public string sendSubject = "<Enter_Email_Subject>";
        public string sendMsg = "Thanks for register.";

        public string achievementName = "Your_Achievement_Name1";

        public string USER_COLLECTION = "Users";
        public string RANK_COLLECTION = "Ranks";

        /// <summary>
        /// Encoding range for research chars: count n is stored as char startIndex + n, so 35 means
        /// 0 and 87 means 52.
        /// </summary>
        public byte startIndex = 35;
        public byte endIndex = 87;

        /// <summary>
        /// Pending and success markers that the response callbacks place in appErrorCode.
        /// </summary>
        public static int STATUS_SUCCESS = 200;
        public static int STATUS_WAITING = 201;
        
        //user data
        public void SetUserStr(string user)
        {
            // Each key present in the saved string overwrites its field. Each missing key leaves
            // its field unchanged and sets isUserDataUpdate, which this method never clears.
            // Numeric values are read from .str and parsed with int.Parse, which throws on text
            // that is not a number.
            userDataMgr = new JSONObject(user);
            if (userDataMgr.GetField(userNameKey) != null)
            {
                userName = userDataMgr.GetField(userNameKey).str;
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userNickKey) != null)
            {
                userNick = userDataMgr.GetField(userNickKey).str;
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userBPKey) != null)
            {
                userBP = int.Parse(userDataMgr.GetField(userBPKey).str);
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userGroupKey) != null)
            {
                userGroup = int.Parse(userDataMgr.GetField(userGroupKey).str);
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userMKey) != null)
            {
                userM = int.Parse(userDataMgr.GetField(userMKey).str);
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userGoldKey) != null)
            {
                userGold = int.Parse(userDataMgr.GetField(userGoldKey).str);
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userAirplaneIdxKey) != null)
            {
                userAirplaneIdx = userDataMgr.GetField(userAirplaneIdxKey).str;
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userUpKey) != null)
            {
                userUp = userDataMgr.GetField(userUpKey).str;
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userLanKey) != null)
            {
                userLan = userDataMgr.GetField(userLanKey).str;
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userFreeADKey) != null)
            {
                userFreeAD = int.Parse(userDataMgr.GetField(userFreeADKey).str);
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userGoldCSKey) != null)
            {
                userGoldCS = int.Parse(userDataMgr.GetField(userGoldCSKey).str);
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userMaxUpKey) != null)
            {
                userMaxUp = userDataMgr.GetField(userMaxUpKey).str;
            }
            else
            {
                isUserDataUpdate = true;
            }
            
            if (userDataMgr.GetField(userUPInfoKey) != null)
            {
                // Copies into a fresh buffer of data's size, so a shorter saved block leaves the
                // rest zero and a longer one is cut off.
                byte[] upInfo = TableMgr.StringToByteArray(userDataMgr.GetField(userUPInfoKey).str);
                byte[] loaded = new byte[data.Length];
                Array.Copy(upInfo, loaded, Math.Min(upInfo.Length, loaded.Length));
                data = loaded;
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(userItemsKey) != null)
            {
                // Fills only as many entries as both the saved list and the array hold; the
                // remaining entries keep their values.
                string[] userItemsStr = userDataMgr.GetField(userItemsKey).str.Split('|');
                for (int i = 0; i < userItemsStr.Length && i < userItems.Length; i++)
                    userItems[i] = int.Parse(userItemsStr[i]);
            }
            else
            {
                isUserDataUpdate = true;
            }
            if (userDataMgr.GetField(questlvKey) != null)
            {
                string[] questLVStr = userDataMgr.GetField(questlvKey).str.Split('|');
                for (int i = 0; i < questLVStr.Length && i < questLV.Length; i++)
                    questLV[i] = int.Parse(questLVStr[i]);
            }
            else
            {
                isUserDataUpdate = true;
            }

            if (userDataMgr.GetField(questnowKey) != null)
            {
                string[] questNowStr = userDataMgr.GetField(questnowKey).str.Split('|');
                for (int i = 0; i < questNowStr.Length && i < questNow.Length; i++)
                    questNow[i] = int.Parse(questNowStr[i]);
            }
            else
            {
                isUserDataUpdate = true;
            }
        }

        /// <summary>
        /// These setters change only the cached JSON, not the matching field. The next UserInit,
        /// run by GetUser, rebuilds the JSON from the fields.
        /// </summary>
        public void UserSetAirplaneIdx(string airplaneIdx)
        {
            userDataMgr.SetField(userAirplaneIdxKey, JSONObject.StringObject(airplaneIdx));
        }

        public string UserGetAirplaneIdx()
        {
            return userAirplaneIdx;
        }

        public void UserSetUp(string userUp)
        {
            userDataMgr.SetField(userUpKey, JSONObject.StringObject(userUp));
        }

        public string UserGetUp()
        {
            return userUp;
        }

        public void UserSetLan(string userLan)
        {
            userDataMgr.SetField(userLanKey, JSONObject.StringObject(userLan));
        }

        public string UserGetLan()
        {
            return userLan;
        }

        public void UserSetFreeAD(int ad)
        {
            userDataMgr.SetField(userFreeADKey, ad);
        }

        public int UserGetFreeAD()
        {
            return userFreeAD;
        }

        public void UserSetGoldCS(int goldcs)
        {
            userDataMgr.SetField(userGoldCSKey, goldcs);
        }

        public int UserGetGoldCS()
        {
            return userGoldCS;
        }

        public void UserSetName(string name)
        {
            userDataMgr.SetField(userNameKey, JSONObject.StringObject(name));
        }

        public string UserGetName()
        {
            return userName;
        }

        public void UserSetBP(int bp)
        {
            userDataMgr.SetField(userBPKey, bp);
        }

        public int UserGetBP()
        {
            return userBP;
        }

        public void UserSetGroup(int group)
        {
            userDataMgr.SetField(userGroupKey, group);
        }

        public int UserGetGroup()
        {
            return userGroup;
        }


        public void UserSetM(int m)
        {
            userDataMgr.SetField(userMKey, m);
        }

        public int UserGetM()
        {
            return userM;
        }

        public void UserSetGold(int gold)
        {
            userDataMgr.SetField(userGoldKey, gold);
        }

        public int UserGetGold()
        {
            return userGold;
        }

        public void UserSetNick(string nick)
        {
            userDataMgr.SetField(userNickKey, JSONObject.StringObject(nick));
        }

        public string UserGetNick()
        {
            return userNick;
        }

        public void UserSetMaxUp(string maxUp)
        {
            userDataMgr.SetField(userMaxUpKey, JSONObject.StringObject(maxUp));
        }

        public string UserGetMaxUp()
        {
            return userMaxUp;
        }

        private void UserSetUPInfo(string upInfo)
        {
            userDataMgr.SetField(userUPInfoKey, JSONObject.StringObject(upInfo));
        }

        /// <summary>
        /// idx here is a byte offset into data (MAX_LAB_TYPE * airplane + type), not an airplane
        /// index; cnt[0] is the type-0 count and cnt[1] the type-1 count.
        /// </summary>
        public int[] UserGetUPInfo(int idx)
        {
            //two types : type 0 and 1
            int[] cnt = new int[2];
            cnt[0] = Nibble.GetHigh(data[idx]);
            cnt[1] = Nibble.GetLow(data[idx]);

            return cnt;
        }

        public int UserGetUPInfoCnt(int idx)
        {
            int[] cnt = new int[2];
            cnt[0] = Nibble.GetHigh(data[idx]);
            cnt[1] = Nibble.GetLow(data[idx]);

            return cnt[0] + cnt[1];
        }

        /// <summary>
        /// Unlike the other setters, this one updates the array itself and then reserializes the
        /// whole array into the cached JSON.
        /// </summary>
        public void UserSetItem(int idx, int ic)
        {
            userItems[idx] = ic;
            userDataMgr.SetField(userItemsKey, JSONObject.StringObject(string.Join("|", userItems.Select(p => p.ToString()).ToArray())));
        }

        public int UserGetItem(int idx)
        {
            return userItems[idx];
        }

        public void QuestSetLV(int idx, int ic)
        {
            questLV[idx] = ic;
            userDataMgr.SetField(questlvKey, JSONObject.StringObject(string.Join("|", questLV.Select(p => p.ToString()).ToArray())));
        }

        public int QuestGetLV(int idx)
        {
            return questLV[idx];
        }

        public void QuestSetNow(int idx, int ic)
        {
            questNow[idx] = ic;
            userDataMgr.SetField(questnowKey, JSONObject.StringObject(string.Join("|", questNow.Select(p => p.ToString()).ToArray())));
        }

        public int QuestGetNow(int idx)
        {
            return questNow[idx];
        }

        

        /// <summary>
        /// Builds "/" + gameName + userName + ".bytes"; the server name below is the same without
        /// the slash and extension.
        /// </summary>
        public string GET_LOCAL_SAVE_FILENAME()
        {
            return "/"+Constant.Instance.gameName+ instance.userName + ".bytes";
        }

        public string GET_SERVER_SAVE_FILENAME()
        {
            return Constant.Instance.gameName + instance.userName;
        }

        /// <summary>
        /// Resets airplane availability to the default string. It then fills saveData1 and
        /// saveData2 with 3 for the first MAX_LAB_TYPE bytes and with 2 for the rest.
        /// </summary>
        public void TEST_STAVE_ALL_OPEN()
        {
            instance.userAirplaneIdx = "OXXXXXXXOXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";

            for (int i = 0; i < saveData1.Length; i++)
            {
                if (i < MAX_LAB_TYPE)
                {
                    saveData1[i] = 3;
                    saveData2[i] = 3;
                }
                else
                {
                    saveData1[i] = 2;
                    saveData2[i] = 2;
                }
            }
        }

        /// <summary>
        /// Does nothing when TagMgr.pushAndroid is null.
        /// </summary>
        public void CheckConnect()
        {
            if (TagMgr.pushAndroid != null)
            {
                TagMgr.pushAndroid.CallAndroidAPIGetConnect();
            }
        }
    }
}
