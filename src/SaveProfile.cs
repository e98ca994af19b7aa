/*
 * Stores the Facebook login flag and the profile picture; the picture lives in memory as a sprite
 * and is persisted as JPEG bytes, which Load decodes back into a texture and sprite.
 */
using UnityEngine;
using System.Runtime.Serialization;

[System.Serializable]
public class SaveProfile : ISerializable {
	byte[] pPicB;
	public Sprite pPicS;
	public bool fbLog;
	
	public SaveProfile(SerializationInfo info, StreamingContext context) {
		info.MyGetBool(ref fbLog, "fbLog");
		info.MyGetObject(ref pPicB, "pPicB");
	}
	
	public void SetProfilePicture(Texture2D texture) {
		if (texture == null)
			return;
		
		// Saves right away, so GetObjectData encodes the new picture to JPEG.
		pPicS = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
		Save();
	}
	
	public void Save() {
		byte[] data = StSerializer.SerializeObj(this);
		StPlayerPrefs.Set("SaveProfile", data);
	}
	
	public SaveProfile Load() {
		byte[] data = StPlayerPrefs.Get("SaveProfile");
		SaveProfile lSaveProfile = (SaveProfile)StSerializer.DeserializeObj(data);
		
		if (data != null) {
			fbLog = lSaveProfile.fbLog;
			pPicB = lSaveProfile.pPicB;
			
			if (pPicB != null) {
				// The 2x2 size is only a starting point; LoadImage resizes the texture to match
				// the decoded image.
				var texture = new Texture2D(2, 2, TextureFormat.RGB24, false);
				texture.LoadImage(pPicB);
				texture.Apply();
				
				pPicS = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			}
		}
		
		return this;
	}
	
	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("fbLog", fbLog);
		var pPicB = pPicS != null ? pPicS.texture.EncodeToJPG() : null;
		info.AddValue("pPicB", pPicB);
	}
}
