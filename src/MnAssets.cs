using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds shared prefabs, sprites and asset databases, and at startup builds a save record for each
/// body asset, placed at the index equal to that asset's id. isCarOK checks the current vehicle's
/// fuel and damage and, when either is at or below zero, shows a popup whose action loads the
/// Garage level.
/// </summary>
public class MnAssets : Singleton<MnAssets> {
	public GameObject mainCam;
	public GameObject floatingUI;
	public GameObject bodyChild;
	public GameObject audioSourceBody;
	
	public SaveAssetBody saveAssetBodyCur;
	
	public DB0 dbSaveAssetBody;
	public DBM0 dbBody;
	public DBM0 dbColor;
    public DBM0 dbLight;
	public DBM0 dbDolly;

	public Sprite defaultSprite;
	public Texture2D defaultTexture;
	
	public static Sprite mirrorSprite;
	public Sprite questCharacterSprite;
	
	void Awake () {
		base.Awake();
		LoadSaves();
	}
	
	public void LoadSaves() {
		// Sized one past the body count, giving indices 0 through that count for the id-keyed
		// placement below.
		dbSaveAssetBody.assets = new AssetMain[dbBody.assets.Length + 1];
		
		for (int i = 0; i < dbBody.assets.Length; i++) {
			SaveAssetBody saveAsset = new SaveAssetBody();
			saveAsset.id = dbBody.assets[i].id;
			ArrayEx.Set<AssetMain>(ref dbSaveAssetBody.assets, dbBody.assets[i].id, saveAsset, true);
			saveAsset.Load();
		}
	}
	
	void OnDisable() {
		dbSaveAssetBody.assets = new SaveAssetBody[0];
	}
	
	public bool isCarOK() {
		bool isOK = true;
		// Fuel is checked first, so an empty tank takes precedence over damage when both are at or
		// below zero.
		if (saveAssetBodyCur.fuel <= 0) {
			isOK = false;
		}
		else if (saveAssetBodyCur.damage <= 0) {
			isOK = false;
		}

		if (!isOK) {
			List<EventDelegate> eds = new List<EventDelegate>();
			EventDelegate.Set(eds, delegate() {
				Singleton<MnLoader>.ins.LoadLevel("Garage", true);
			});
			
			if (saveAssetBodyCur.fuel <= 0) {
				Singleton<MnPopup>.ins.Show(eds);
				Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("YourVehicleRunOutOfFuel") + '\n' + Localization.Get("BuyFuel");
			}
			else if (saveAssetBodyCur.damage <= 0) {
				Singleton<MnPopup>.ins.Show(eds);
				Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("YourVehicleDamaged") + '\n' + Localization.Get("RepairYourVehicle");
			}
		}
		
		return isOK;
	}
}
