// Quest_Info 의 번호 (Constant 는 6 = M 사용, 7 = 골드 사용, 11 = 아이템 획득을 번호로 쓴다)
public enum eQUEST_COLLECTION_TYPE
{
	STORYTELLING = 12,		// 연구
	RESOURCESABILITY = 13,	// 초기화
}
