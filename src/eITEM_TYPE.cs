// Item_Info 의 ItemType (1 = M, 2 = 골드, 3 = 아이템)
public enum eITEM_TYPE
{
	BP = 1,
	GOLD = 2,
	ITEM = 3,
}
