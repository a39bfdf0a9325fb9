// ResourceManager 목록의 한 칸: Resources 경로
[System.Serializable]
public class ResourceInfo
{
	public string path;
}
