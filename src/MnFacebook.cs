using UnityEngine;
using Facebook.Unity;

public class MnFacebook : Singleton<MnFacebook> {
	void Start() {
		Init();
	}
	
	public void Login() {
	}
	
	public void Logout() {
	}
	
	void Init() {
		FB.Init(OnInitComplete, OnHideUnity);
	}

	void OnInitComplete() {
	}

	void OnHideUnity(bool isGameShown) {
	}
}
