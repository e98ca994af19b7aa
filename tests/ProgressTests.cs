/*
 * Checks what the game keeps between runs: the saved player, profile and mission records,
 * PlayerPrefs entries, and the settings derived from them. Restart sends OnApplicationQuit to the
 * engine's behaviours, clears the engine and builds the first scene again over the same files, so
 * any value that comes back was written to storage. Load() on a record reads the stored copy
 * rather than the one in memory.
 */
using System.Globalization;
using System.Runtime.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ProgressTests : SceneTest {
	[Fact]
	public void ProgressSavedAtQuitComesBackAndResetGameWipesIt() {
		FirstScene.Build();
		var player = Singleton<MnPlayer>.ins;
		string name = player.savePlayer.pName;
		player.savePlayer.cash = 1234;
		player.savePlayer.cam = "Top";
		player.saveProfile.fbLog = true;
		// Mission 2 gets score 50, which must also survive the restart.
		player.SetLeaderboard(2, 50);
		Restart();
		player = Singleton<MnPlayer>.ins;
		Assert.Equal((name, 1234, "Top", true, 50), (player.savePlayer.pName, player.savePlayer.cash, player.savePlayer.cam, player.saveProfile.fbLog, player.saveMission.score[2]));
		player.ResetGame();
		Restart();
		player = Singleton<MnPlayer>.ins;
		// After ResetGame the defaults return: 5000 cash, the Inner view, no login, no mission
		// scores and a new player name.
		Assert.Equal((5000, "Inner", false), (player.savePlayer.cash, player.savePlayer.cam, player.saveProfile.fbLog));
		Assert.Empty(player.saveMission.score);
		Assert.NotEqual(name, player.savePlayer.pName);
	}

	[Fact]
	public void SaveMissingANewerKeyKeepsTheDefault() {
		// Only cash is in the data, as with a save lacking later keys; the constructor must leave
		// the rest at their defaults, Low quality and music on.
		var info = new SerializationInfo(typeof(SavePlayer), new FormatterConverter());
		info.AddValue("cash", 10);
		var save = new SavePlayer(info, new StreamingContext());
		Assert.Equal((10, "Low", true), (save.cash, save.quality, save.music));
	}

	[Fact]
	public void ArrayExGrowsOnlyWhenAsked() {
		int[] array = null;
		// Reading past the end of a null array gives 0; Set with false leaves it null, and with
		// true makes it index + 1 = 4 long, zero-filled.
		Assert.Equal(0, ArrayEx.Get(array, 3));
		ArrayEx.Set(ref array, 3, 7, false);
		Assert.Null(array);
		ArrayEx.Set(ref array, 3, 7, true);
		Assert.Equal(new[] { 0, 0, 0, 7 }, array);
	}

	[Fact]
	public void AddMoneyAddsSavesAndRefusesDebt() {
		FirstScene.Build();
		var player = Singleton<MnPlayer>.ins;
		// Cash starts at 5000, so -6000 would leave -1000 and is refused; +300 gives 5300, and
		// true shows the popup with +$300.
		Assert.False(player.AddMoney(-6000));
		Assert.True(player.AddMoney(300, true));
		Assert.Equal(5300, player.savePlayer.cash);
		Assert.Equal((Localization.Get("MoneyAdded"), "+$300"), (Singleton<MnPopup>.ins.headerLabel.text, Singleton<MnPopup>.ins.infoLabel.text));
		player.StartCoroutine(player.AddMoneyLate(1, 200));
		// AddMoneyLate(1, 200) waits about a second: after 0.5 s cash is still 5300, and by 1.1 s
		// the stored record holds 5500.
		Frames(0.5f);
		Assert.Equal(5300, player.savePlayer.cash);
		Frames(0.6f);
		Assert.Equal(5500, player.savePlayer.Load().cash);
	}

	[Fact]
	public void LeaderboardPostsTotalAndBestMissionScore() {
		FirstScene.Build();
		var player = Singleton<MnPlayer>.ins;
		player.SetLeaderboard(3, 100);
		// Submissions of 100, 40 and 100 total 240; the best 100 is kept, reported on each
		// submission that reaches it, and 40 is never reported.
		player.SetLeaderboard(3, 40);
		player.SetLeaderboard(3, 100);
		Assert.Equal(240, player.savePlayer.totalScore);
		Assert.Equal(100, player.saveMission.score[3]);
		Assert.Contains("ReportScore Leaderboard: 240", log);
		Assert.Equal(2, log.Split("ReportScore Mission_3: 100").Length - 1);
		Assert.DoesNotContain("Mission_3: 40", log);
	}

	[Fact]
	public void FirstLanguageIsTheSystemsWhenKnownElseTheFirstAndSetOnce() {
		// en-US gives English, which the game knows, so no Language not found is logged.
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
		FirstScene.Build();
		Assert.Equal("en", Localization.language);
		Assert.DoesNotContain("Language not found", log);
		// A chosen language survives the restart instead of being replaced by the system's.
		Localization.language = "xx";
		Restart();
		Assert.Equal("xx", Localization.language);
		// Clearing PlayerPrefs drops the stored choice; de-DE maps to SystemLanguage.German, which
		// the game lacks, so it logs Language not found and falls back to en.
		PlayerPrefs.DeleteAll();
		CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
		Restart();
		Assert.Equal("en", Localization.language);
		Assert.Contains("Language not found", log);
	}

	[Fact]
	public void QualityFollowsAutoLevelUntilChosenAndWarnsLowDevices() {
		FirstScene.Build();
		var player = Singleton<MnPlayer>.ins;
		var quality = Singleton<MnQuality>.ins;
		var header = Singleton<MnPopup>.ins.headerLabel;
		header.text = "";
		quality.autoLevel = 3;
		// With no QualitySet pref, autoLevel 3 is applied and saved under its name High, with no
		// warning.
		player.SetQualityLevel();
		Assert.Equal((3, "High", ""), (QualitySettings.GetQualityLevel(), player.savePlayer.quality, header.text));
		PlayerPrefs.SetInt("QualitySet", 1);
		player.savePlayer.quality = "Medium";
		quality.autoLevel = 0;
		// Once QualitySet is 1 the saved Medium wins, index 2 in the names, and an autoLevel of 0
		// shows the low-device warning.
		player.SetQualityLevel();
		Assert.Equal((2, Localization.Get("YourDeviceLow")), (QualitySettings.GetQualityLevel(), header.text));
	}

	[Fact]
	public void VehicleRecordsLoadAndCheckFuelBeforeDamage() {
		// Saved before the scene builds, so the vehicle record with id 2 loads with no fuel.
		new SaveAssetBody { id = 2, fuel = 0 }.Save();
		FirstScene.Build();
		var assets = Singleton<MnAssets>.ins;
		var popup = Singleton<MnPopup>.ins;
		assets.saveAssetBodyCur = (SaveAssetBody)assets.dbSaveAssetBody.assets[1];
		Assert.True(assets.isCarOK());
		var empty = (SaveAssetBody)assets.dbSaveAssetBody.assets[2];
		empty.damage = 0;
		assets.saveAssetBodyCur = empty;
		// Fuel is checked first: with fuel 0 and damage 0 the fuel message shows and its OK loads
		// Garage; at fuel 10 the damage message shows instead.
		Assert.False(assets.isCarOK());
		Assert.StartsWith(Localization.Get("YourVehicleRunOutOfFuel"), popup.infoLabel.text);
		popup.OnOk();
		Assert.Equal("Garage", SceneManager.GetActiveScene().name);
		empty.fuel = 10;
		Assert.False(assets.isCarOK());
		Assert.StartsWith(Localization.Get("YourVehicleDamaged"), popup.infoLabel.text);
	}
}
