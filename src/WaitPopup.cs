using UnityEngine;

// 서버 응답을 기다리는 동안 띄우는 팝업. state 는 무엇을 기다리는지 (응답 후 결과 팝업을 고른다)
public class WaitPopup : MonoBehaviour
{
	public enum STATE
	{
		None,
		Exit,
		Gold,
		MMoney,
		Airplane,
		AddFreeGold,
		GoogleUpdate,
		Share,
		DateOut,
		CustomMissionStart,
	}

	public static STATE state = STATE.None;
}
