/*
 * Holds mission progress and persists it as serialized bytes under the SaveMission key, with
 * GetObjectData and the serialization constructor defining the stored fields by name.
 */
using UnityEngine;
using System.Runtime.Serialization;

[System.Serializable]
public class SaveMission : ISerializable {
	public int nextMission;
	public bool[] unlocked;
	public int[] score;
	
	public SaveMission(SerializationInfo info, StreamingContext context) {
		info.MyGetInt(ref nextMission, "nextMission");
		info.MyGetObject(ref unlocked, "unlocked");
		info.MyGetObject(ref score, "score");
	}
	
	public void Save() {
		byte[] data = StSerializer.SerializeObj(this);
		StPlayerPrefs.Set("SaveMission", data);
	}
	
	public SaveMission Load() {
		byte[] data = StPlayerPrefs.Get("SaveMission");
		// Load copies fields into this existing instance and returns it; when nothing is stored,
		// the fields keep their current values.
		SaveMission lSaveMission = (SaveMission)StSerializer.DeserializeObj(data);
		
		if (data != null) {
			nextMission = lSaveMission.nextMission;
			unlocked = lSaveMission.unlocked;
			score = lSaveMission.score;
		}
		
		return this;
	}
	
	public void GetObjectData(SerializationInfo info, StreamingContext context) {
		info.AddValue("nextMission", nextMission);
		info.AddValue("unlocked", unlocked);
		info.AddValue("score", score);
	}
}
