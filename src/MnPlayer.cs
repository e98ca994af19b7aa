/*
 * Owns the player, profile and mission save records. On Awake it assigns a random default name,
 * loads the saves (first wiping stored data if a reset was requested), then picks a language and a
 * quality level. Money changes, score totals and per-mission best scores are saved immediately and
 * reported to leaderboards through the Social API.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MnPlayer : Singleton<MnPlayer> {
	public SavePlayer savePlayer;
	public SaveProfile saveProfile;
	public SaveMission saveMission;
	
	void Awake () {
		base.Awake();
		// The random name lasts only when no stored player save exists, because a loaded record
		// overwrites pName.
		savePlayer.pName = "GS" + Random.Range(0, 1000000).ToString();
		Load();
		SetInitialLanguage();
		SetQualityLevel();
	}
	
	void OnApplicationQuit() {
		Save();
	}
	
	public void Save() {
		savePlayer.Save();
		saveProfile.Save();
	}

	public void Load() {
		// ResetGame only sets this flag; the wipe happens here on the next load, deleting all
		// prefs clears the flag too, and the asset save records are rebuilt after the wipe.
		if (PlayerPrefs.GetInt("ResetGame", 0) == 1) {
			StPlayerPrefs.DeleteAll();
			PlayerPrefs.DeleteAll();
			Singleton<MnAssets>.ins.LoadSaves();
		}
		
		savePlayer = savePlayer.Load();
		saveProfile = saveProfile.Load();
		saveMission = saveMission.Load();
	}
	
	public void ResetGame() {
		PlayerPrefs.SetInt("ResetGame", 1);
	}
	
	public IEnumerator AddMoneyLate (float delayTime, int value, bool isPopUp = false) {
		yield return new WaitForSeconds(delayTime);
		Singleton<MnPlayer>.ins.AddMoney(value, isPopUp);
		yield return null;
	}
	
	public bool AddMoney(int value, bool isPopUp = false) {
		// Rejects any change that would take cash below zero, such as cash 100 with value -150,
		// leaving the balance unchanged and returning false.
		if (savePlayer.cash + value < 0) {
			return false;
		}

		savePlayer.cash += value;
		savePlayer.Save();

		if (isPopUp) {
			Singleton<MnPopup>.ins.Show();
			Singleton<MnPopup>.ins.headerLabel.text = Localization.Get("MoneyAdded");
			Singleton<MnPopup>.ins.infoLabel.text = "+$" + value;
		}
		return true;
	}
	
	public void SetLeaderboard(int mission, int score) {
		Singleton<MnPlayer>.ins.savePlayer.totalScore += score;
		Singleton<MnPlayer>.ins.savePlayer.Save();
		SetLeaderboard("Leaderboard", Singleton<MnPlayer>.ins.savePlayer.totalScore);
		
		// A tie counts as a new best, so a score equal to the stored one is saved and reported
		// again.
		if (score >= ArrayEx.Get(Singleton<MnPlayer>.ins.saveMission.score, mission)) {
			ArrayEx.Set(ref Singleton<MnPlayer>.ins.saveMission.score, mission, score, true);
			Singleton<MnPlayer>.ins.saveMission.Save();
			SetLeaderboard("Mission_" + mission.ToString(), score);
		}
	}

	void SetLeaderboard(string id, int score) {
		Social.ReportScore(score, id, success => MnDebug.Log("SetLeaderboard " + id + ": " + success));
	}
	
	public void SetQualityLevel() {
		if (PlayerPrefs.GetInt("QualitySet", 0) == 0) {
			savePlayer.quality = QualitySettings.names[Singleton<MnQuality>.ins.autoLevel];
		}
		
		Singleton<MnQuality>.ins.SetQualityLevelNow(Singleton<MnQuality>.ins.GetQualityLevel(savePlayer.quality));
		
		if (Singleton<MnQuality>.ins.autoLevel == 0) {
			Singleton<MnPopup>.ins.Show();
			Singleton<MnPopup>.ins.headerLabel.text = Localization.Get("YourDeviceLow");
			Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("YouCanPlayLow");
		}
	}
	
	public void SetInitialLanguage() {
		string sl = CountryCode.ToCountryLang(Application.systemLanguage);
		
		int set = PlayerPrefs.GetInt("LangSet", 0);
		// Runs once: after the first run LangSet holds 180, so later launches return here without
		// changing the language.
		if (set >= 180) {
			return;
		}

		PlayerPrefs.SetInt("LangSet", 180);
		MnDebug.Log("LangSet: " + set);

		
		int slCode = -1;
		string[] kl = Localization.knownLanguages;
		
		for (int i = 0; i < kl.Length; i++)
			if (kl[i] == sl) {
				slCode = i;
				Localization.language = kl[i];
				break;
			}
		
		// Falls back to the first known language when the system language matches none of them.
		if (slCode == -1) {
			slCode = 0;
			Localization.language = kl[0];
			MnDebug.Log("Language not found");
		}
	}
}
