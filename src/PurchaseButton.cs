/*
 * Runs an in-app purchase from a button and shows the result in the shared popup. TryPurchase
 * subscribes to MnPurchase's success and fail events, shows a waiting popup and requests the
 * product; each handler unsubscribes first. A product with a reward adds money and counts it up on
 * the popup with a coin sound. A product without one runs onSuccess instead. In every case the
 * popup's OK runs okButton.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PurchaseButton : MonoBehaviour
{
	public string id;
	public int reward;

	public List<EventDelegate> okButton;
	public List<EventDelegate> onSuccess;

	public UILabel priceLabel;

	void OnEnable ()
	{
		// Shows the store's localized price each time the button is enabled.
		priceLabel.text = Singleton<MnPurchase>.ins.GetProduct (id).metadata.localizedPriceString;
	}

	void Register ( bool value )
	{
		if (value) {
			MnPurchase.onPurchaseSuccess += OnPurchaseSuccess;
			MnPurchase.onPurchaseFail += OnPurchaseFail;
		}
		else {
			MnPurchase.onPurchaseSuccess -= OnPurchaseSuccess;
			MnPurchase.onPurchaseFail -= OnPurchaseFail;
		}
	}

	public void TryPurchase ()
	{
		// The tap is ignored while MnPurchase reports a purchase in progress.
		if (Singleton<MnPurchase>.ins.inPurchase) {
			return;
		}

		Register (true);

		Singleton<MnPopup>.ins.Show (null);
		Singleton<MnPopup>.ins.infoLabel.text = Localization.Get ("Waiting");

		Singleton<MnPurchase>.ins.Purchase (id);
	}

	public void OnPurchaseSuccess ()
	{
		Debug.Log ("OnPurchaseSuccess");

		Register (false);

		if (reward > 0) {
			Singleton<MnPlayer>.ins.AddMoney (reward, false);

			List<EventDelegate> allOkButton = new List<EventDelegate> ();

			EventDelegate.Set (allOkButton, () => 
			{
				EventDelegate.Execute(okButton);

				// Also stops the coin sound in case OK is pressed before the count-up ends.
				Singleton<MnGeneralAudio>.ins.coinLoop.Stop ();
			});

			Singleton<MnPopup>.ins.Show (allOkButton);

			Singleton<MnPopup>.ins.headerLabel.text = Localization.Get ("MoneyAdded");
			
			StartCoroutine (RewardCounter ());
		}
		else {
			EventDelegate.Execute(onSuccess);

			List<EventDelegate> myOkButton = new List<EventDelegate> ();

			EventDelegate.Set (myOkButton, () => 
			{
				EventDelegate.Execute(okButton);
			});

			Singleton<MnPopup>.ins.Show (myOkButton);
			Singleton<MnPopup>.ins.headerLabel.text = Localization.Get ("PurchaseSuccessful");
			Singleton<MnPopup>.ins.infoLabel.text = Localization.Get ("AllVehiclesUnlocked");
		}

		
	}

	public void OnPurchaseFail ()
	{
		Debug.Log ("OnPurchaseFail");
		
		Register (false);

		List<EventDelegate> myOkButton = new List<EventDelegate> ();

		EventDelegate.Set (myOkButton, () => 
		{
			EventDelegate.Execute(okButton);
		});

		Singleton<MnPopup>.ins.Show (myOkButton);
		Singleton<MnPopup>.ins.infoLabel.text = Localization.Get ("Cancelled");
	}

	IEnumerator RewardCounter ()
	{
		Singleton<MnGeneralAudio>.ins.coinLoop.Play ();

		float timer = 0f;
		float count = 0f;

		// Counts from 0 up to the reward over 2.5 seconds of unscaled time; a reward of 1000 shows
		// +$400 after 1 second.
		while (timer < 2.5f) {
			timer += Time.unscaledDeltaTime;

			count = Mathf.Lerp(0, reward, timer/2.5f);

			Singleton<MnPopup>.ins.infoLabel.text = "+$" + count.ToString("F0");

			yield return new WaitForEndOfFrame ();
		}

		Singleton<MnPopup>.ins.infoLabel.text = "+$" + reward.ToString("F0");

		Singleton<MnGeneralAudio>.ins.coinLoop.Stop ();

		yield return null;
	}

}
