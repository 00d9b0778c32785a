/*
 * Dispatches promotion button clicks by button name to open a store page or hide this panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class FullScreenPromotion : MonoBehaviour
{
	public void OnButtonClick (Button _button)
	{
		// Any other button name does nothing.
		switch (_button.name)
		{
		case "DownloadNow":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promoted.game");
			this.gameObject.SetActive(false);
			break;
		case "TryLater":
			this.gameObject.SetActive(false);
			break;
		}
	}
}
