// zText_Message 의 팝업 번호
public enum POPUP_TYPE
{
	GOOGLE_UPDATE = 18,
}
