/// <summary>
/// Serializable for BinaryFormatter; id also names each asset's save file.
/// </summary>
[System.Serializable]
public class AssetMain {
	public int id;
}
