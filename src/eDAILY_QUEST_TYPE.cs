// dailyQuest_Info 의 Group (Constant 는 2 = 재화, 3 = BP, 4 = 보상을 번호로 쓴다)
public enum eDAILY_QUEST_TYPE
{
	RESEARCH = 1,
}
