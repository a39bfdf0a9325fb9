namespace EnumMgr
{
	public class EnumManager
	{
		// Item_Info 의 ItemType
		public enum eItem
		{
			PartsM = 1,
			PartsGold = 2,
			PartsItem = 3,
		}

		// zText_Message 의 팝업 번호
		public enum ePopup
		{
			Price_Gold_ShortPopup = 3,
			Price_M_ShortPopup = 4,
			UnlockPopup = 25,
		}

		// 초기화, 수리 테이블의 가격 타입
		public enum ePriceType
		{
			Mission = 0,
			Gold = 1,
		}
	}
}
