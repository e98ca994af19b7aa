/*
 * Initializes the Facebook SDK on Start and logs in with the public profile permission; on success
 * it records the login in the saved profile and requests a 128-pixel square profile picture, which
 * the callback turns into the profile's sprite. Logout clears the flag and saves it.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;

public class MnFacebook : Singleton<MnFacebook> {
	void Start() {
		Init();
	}
	
	public void Login() {
		FB.LogInWithReadPermissions(new List<string>() { "public_profile" }, OnLogin);
	}
	
	public void Logout() {
		FB.LogOut();
		Singleton<MnPlayer>.ins.saveProfile.fbLog = false;
		Singleton<MnPlayer>.ins.saveProfile.Save();
	}

	void OnLogin(ILoginResult result) {
		if (FB.IsLoggedIn) {
			Singleton<MnPlayer>.ins.saveProfile.fbLog = true;
			Singleton<MnPlayer>.ins.saveProfile.Save();
			FB.API("/me/picture?type=square&height=128&width=128", HttpMethod.GET, OnPicture);
		}
	}

	void OnPicture(IGraphResult result) {
		Singleton<MnPlayer>.ins.saveProfile.SetProfilePicture(result.Texture);
	}
	
	void Init() {
		FB.Init(OnInitComplete, OnHideUnity);
	}

	void OnInitComplete() {
	}

	void OnHideUnity(bool isGameShown) {
	}
}
