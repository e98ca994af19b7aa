/*
 * Holds the player's settings, cash, score and assorted counters. The field initializers supply
 * defaults (5000 cash, sound on, Inner camera, Gyro control, Left layout, Low quality) that apply
 * until a save is loaded. The record round-trips through binary serialization under the SavePlayer
 * key: GetObjectData writes each field by name and the serialization constructor reads it back.
 */
using UnityEngine;
using System.Runtime.Serialization;

[System.Serializable]
public class SavePlayer : ISerializable {
	public string pName;
	public int cash = 5000;
	
	public bool music = true;
	public bool effects = true;
	
	public string cam = "Inner";
	public string control = "Gyro";
	public string layout = "Left";
	public string quality = "Low";
	
	public byte lastCar;
	
	public int totalScore;
	
	public int nos;
	public long pTime;
	public int premium;
	public long offerT;
	public long dailyT;
	public int fRace;

	/// <summary>
	/// Keeps the field defaults, giving a fresh record before anything has been saved.
	/// </summary>
	public SavePlayer() {
	}

	/// <summary>
	/// Reads each field under the name GetObjectData writes, so a key renamed on only one side no
	/// longer matches.
	/// </summary>
	public SavePlayer(SerializationInfo info, StreamingContext context) {
		info.MyGetString(ref pName, "pName");
		info.MyGetInt(ref cash, "cash");
		info.MyGetInt(ref totalScore, "totalScore");
		
		info.MyGetInt(ref nos, "nos");
		info.MyGetLong(ref pTime, "pTime");
		info.MyGetInt(ref premium, "premium");
		info.MyGetLong(ref offerT, "offerT");
		info.MyGetLong(ref dailyT, "dailyT");
		info.MyGetInt(ref fRace, "fRace");
		
		info.MyGetByte(ref lastCar, "lastCar");
		
		info.MyGetBool(ref music, "music");
		info.MyGetBool(ref effects, "effects");
		
		info.MyGetString(ref cam, "cam");
		info.MyGetString(ref control, "control");
		info.MyGetString(ref layout, "layout");
		info.MyGetString(ref quality, "quality");
	}
	
	public void Save() {
		byte[] data = StSerializer.SerializeObj(this);
		StPlayerPrefs.Set("SavePlayer", data);
	}

	public SavePlayer Load() {
		byte[] data = StPlayerPrefs.Get("SavePlayer");
		// Load overwrites this instance's fields from the stored copy and returns the same
		// instance; with no stored data the defaults remain.
		SavePlayer lSavePlayer = (SavePlayer)StSerializer.DeserializeObj(data);
		
		if (data != null) {
			pName = lSavePlayer.pName;
			cash = lSavePlayer.cash;
			totalScore = lSavePlayer.totalScore;
			
			nos = lSavePlayer.nos;
			pTime = lSavePlayer.pTime;
			premium = lSavePlayer.premium;
			offerT = lSavePlayer.offerT;
			dailyT = lSavePlayer.dailyT;
			fRace = lSavePlayer.fRace;
			
			lastCar = lSavePlayer.lastCar;

			music = lSavePlayer.music;
			effects = lSavePlayer.effects;
			
			cam = lSavePlayer.cam;
			control = lSavePlayer.control;
			layout = lSavePlayer.layout;
			quality = lSavePlayer.quality;
		}
		
		return this;
	}
	
	/// <summary>
	/// A field added to the class must also be written here, read in the serialization constructor
	/// and copied in Load to be persisted.
	/// </summary>
	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("pName", pName);
		info.AddValue("cash", cash);
		info.AddValue("totalScore", totalScore);
		
		info.AddValue("nos", nos);
		info.AddValue("pTime", pTime);
		info.AddValue("premium", premium);
		info.AddValue("offerT", offerT);
		info.AddValue("dailyT", dailyT);
		info.AddValue("fRace", fRace);
		
		info.AddValue("lastCar", lastCar);
		
		info.AddValue("music", music);
		info.AddValue("effects", effects);
		
		info.AddValue("cam", cam);
		info.AddValue("control", control);
		info.AddValue("layout", layout);
		info.AddValue("quality", quality);
	}
}
