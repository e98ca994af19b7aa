/// <summary>
/// Serializable so BinaryFormatter can write its array of asset records.
/// </summary>
[System.Serializable]
public class DB0 {
	public AssetMain[] assets;
}
