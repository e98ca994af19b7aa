[System.Serializable]
public class SaveAssetBody : AssetMain {
	public float fuel = 100;
	public float damage = 100;

	public void Save() {
		// One file per asset, keyed by id, for example SaveAssetBody2.
		StPlayerPrefs.Set("SaveAssetBody" + id, StSerializer.SerializeObj(this));
	}

	public void Load() {
		SaveAssetBody lSaveAsset = (SaveAssetBody)StSerializer.DeserializeObj(StPlayerPrefs.Get("SaveAssetBody" + id));

		// With no file yet, this is null and fuel and damage stay at 100.
		if (lSaveAsset != null) {
			fuel = lSaveAsset.fuel;
			damage = lSaveAsset.damage;
		}
	}
}
