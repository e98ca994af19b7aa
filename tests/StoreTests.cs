/*
 * Checks the store, purchase button, analytics, Facebook, push, music and mixer managers of the
 * first scene. Purchases go through StandInStore, whose static pays flag decides their outcome;
 * SceneTest resets it to false, and results are checked after a frame has run. Most checks read
 * the popup labels, the console log that SceneTest captures, or the saved records.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : SceneTest {
	[Fact]
	public void StoreInitsFromCatalogAndAnswersUnpaidUnlessSetToPay() {
		FirstScene.Build();
		var store = Singleton<MnPurchase>.ins;
		// Prices come from the catalog; Application.platform reports LinuxPlayer on any host other
		// than Windows, which the store logs as unsupported.
		Assert.Equal("$2.99", store.GetProduct("unlock_all_vehicles").metadata.localizedPriceString);
		Assert.Contains("LinuxPlayer is not a supported platform", log);
		int paid = 0, failed = 0;
		System.Action onPaid = () => paid++, onFailed = () => failed++;
		// The events are static, so the handlers are removed before the asserts to keep them from
		// counting purchases in later tests.
		MnPurchase.onPurchaseSuccess += onPaid;
		MnPurchase.onPurchaseFail += onFailed;
		store.Purchase("money_pack");
		Engine.Frame(0.1f);
		StandInStore.pays = true;
		// With pays on, the unknown id still fails, so of three purchases one succeeds and two
		// fail, and inPurchase is false once they settle.
		store.Purchase("unknown");
		store.Purchase("money_pack");
		Engine.Frame(0.1f);
		MnPurchase.onPurchaseSuccess -= onPaid;
		MnPurchase.onPurchaseFail -= onFailed;
		Assert.Equal((1, 2, false), (paid, failed, store.inPurchase));
	}

	[Fact]
	public void PurchaseButtonShowsPriceWaitingRewardUnlockAndCancel() {
		FirstScene.Build();
		var popup = Singleton<MnPopup>.ins;
		var coinLoop = Singleton<MnGeneralAudio>.ins.coinLoop.source;
		var go = new GameObject("Buy");
		// Fields are set while inactive, so the button reads its id and label when it becomes
		// active and shows the money_pack price.
		go.SetActive(false);
		var button = go.AddComponent<PurchaseButton>();
		button.id = "money_pack";
		button.reward = 1000;
		button.priceLabel = Add<UILabel>();
		go.SetActive(true);
		Assert.Equal("$0.99", button.priceLabel.text);
		button.TryPurchase();
		Assert.Equal(Localization.Get("Waiting"), popup.infoLabel.text);
		popup.infoLabel.text = "";
		// A second tap while the first purchase waits changes nothing; the unpaid answer after a
		// frame shows Cancelled.
		button.TryPurchase();
		Assert.Equal("", popup.infoLabel.text);
		Engine.Frame(0.1f);
		Assert.Equal(Localization.Get("Cancelled"), popup.infoLabel.text);
		popup.infoLabel.text = "";
		StandInStore.pays = true;
		// A purchase not started by the button leaves the popup empty, so the button reacts only
		// to its own purchases.
		Singleton<MnPurchase>.ins.Purchase("money_pack");
		Engine.Frame(0.1f);
		Assert.Equal("", popup.infoLabel.text);
		button.TryPurchase();
		Engine.Frame(0.1f);
		// The reward of 1000 lifts cash from 5000 to 6000 with the coin loop playing; 2.6 s later
		// the info reads +$1000 and the loop has stopped.
		Assert.Equal((6000, Localization.Get("MoneyAdded"), true), (Singleton<MnPlayer>.ins.savePlayer.cash, popup.headerLabel.text, coinLoop.isPlaying));
		Frames(2.6f);
		Assert.Equal(("+$1000", false), (popup.infoLabel.text, coinLoop.isPlaying));
		bool unlocked = false;
		EventDelegate.Set(button.onSuccess, () => unlocked = true);
		// With reward 0 the button invokes onSuccess and shows the unlock message instead of
		// adding money.
		button.reward = 0;
		button.TryPurchase();
		Engine.Frame(0.1f);
		Assert.True(unlocked);
		Assert.Equal((Localization.Get("PurchaseSuccessful"), Localization.Get("AllVehiclesUnlocked")), (popup.headerLabel.text, popup.infoLabel.text));
	}

	[Fact]
	public void AnalyticsSetsVersionAndLogsEachScene() {
		FirstScene.Build();
		var ga = Singleton<MnAnalytics>.ins.googleAnalytics;
		// The bundle version joins Application.version and the platform with a space, such as 1.0
		// LinuxPlayer.
		Assert.Equal(Application.version + " " + Application.platform, ga.bundleVersion);
		Assert.True(ga.gameObject.activeSelf);
		Singleton<MnLoader>.ins.LoadLevel("Garage", true);
		Assert.Contains("GA screen: Garage", log);
	}

	[Fact]
	public void FacebookLoginKeepsPictureAcrossRestartAndLogoutClears() {
		FirstScene.Build();
		Engine.Frame(0.1f);
		Singleton<MnFacebook>.ins.Login();
		Restart();
		var profile = Singleton<MnPlayer>.ins.saveProfile;
		Assert.True(profile.fbLog);
		// Login and a 128-pixel-wide picture survive the restart; after Logout the stored profile
		// reads logged out.
		Assert.Equal(128, profile.pPicS.texture.width);
		Singleton<MnFacebook>.ins.Logout();
		Assert.False(profile.Load().fbLog);
	}

	[Fact]
	public void PushInitLogsTheIds() {
		FirstScene.Build();
		Engine.Frame(0.1f);
		Assert.Matches(new Regex("Onesignal userID: \\S+"), log);
	}

	[Fact]
	public void MusicStartsWhenNonePlaysOnlyWhileEnabled() {
		FirstScene.Build();
		var audio = Singleton<MnGeneralAudio>.ins;
		var source = audio.musicSource.source;
		Engine.Frame(0.1f);
		Assert.Contains(source.clip, audio.musics);
		// Even with timeScale 0 the stopped music must restart within 1.1 s, but not once the
		// source is disabled.
		Time.timeScale = 0;
		source.Stop();
		Frames(1.1f);
		Assert.True(source.isPlaying);
		audio.musicSource.Enable(false);
		Frames(1.1f);
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void SceneAudioFollowsSceneFlagsUnlessPlayerTurnedThemOff() {
		FirstScene.Build();
		var sceneAudio = Singleton<MnSceneAudio>.ins;
		var mixer = Singleton<MnMixer>.ins.mixer;
		var player = Singleton<MnPlayer>.ins.savePlayer;
		sceneAudio.music = false;
		sceneAudio.SetNow();
		mixer.GetFloat("music", out float music);
		mixer.GetFloat("effects", out float effects);
		// A scene without music puts the music parameter at -80 and effects at 0 and disables the
		// music source; below, the player's own switches force both to -80 even where the scene
		// allows music.
		Assert.Equal((-80f, 0f, false), (music, effects, Singleton<MnGeneralAudio>.ins.musicSource.enabled));
		sceneAudio.music = true;
		player.music = player.effects = false;
		sceneAudio.SetNow();
		mixer.GetFloat("music", out music);
		mixer.GetFloat("effects", out effects);
		Assert.Equal((-80f, -80f, false), (music, effects, Singleton<MnGeneralAudio>.ins.musicSource.enabled));
	}
}
