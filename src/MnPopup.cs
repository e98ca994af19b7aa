using UnityEngine;
using System.Collections.Generic;

public class MnPopup : Singleton<MnPopup> {
	public UILabel headerLabel;
	public UILabel infoLabel;

	List<EventDelegate> onOk;

	/// <summary>
	/// Clears both labels, so callers must set the text after calling Show.
	/// </summary>
	public void Show(List<EventDelegate> onOk = null) {
		this.onOk = onOk;
		headerLabel.text = "";
		infoLabel.text = "";
		gameObject.SetActive(true);
	}

	public void OnOk() {
		// The popup hides before the callbacks run, so a callback may Show it again.
		gameObject.SetActive(false);
		EventDelegate.Execute(onOk);
	}
}
