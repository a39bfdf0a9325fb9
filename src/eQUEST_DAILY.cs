// dailyQuest_Info 의 QuestType (Constant 는 6, 7, 10, 11, 12, 14, DailyQuestItem 은 23 을 번호로 쓴다)
public enum eQUEST_DAILY
{
	RESEARCH = 9,					// 초기화
	RESEARCH_MACHINE_GUN = 15,
	RESEARCH_ROCKET = 16,
	RESEARCH_BOMB = 17,
	RESEARCH_DEFENCE_MODULE = 18,
	RESEARCH_UPGRADE = 19,			// 수리
}
