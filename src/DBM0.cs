/// <summary>
/// Same fields as DB0, but BinaryFormatter records it as a distinct type.
/// </summary>
[System.Serializable]
public class DBM0 {
	public AssetMain[] assets;
}
