/*
 * Shows the current I2 Localization language in a UI text and switches to a requested language
 * when the manager has it, otherwise opening a dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class ChangeLanguage : MonoBehaviour {

	public Text languageName;
	public GameObject languageNotSupportDialog;

	void OnEnable(){
		languageName.text = string.Empty + LocalizationManager.CurrentLanguage;
		AdManager.instance.ShowInterstitial (false);

	}


	public void Buttons (string newLanguage)
	{ 
		Debug.Log ("Language Name\t" + newLanguage);

		Debug.Log ("Has Language=\t" + LocalizationManager.HasLanguage (newLanguage));
		// An unknown name leaves the current language and label unchanged and only activates the
		// dialog.
		if (LocalizationManager.HasLanguage (newLanguage))
		{ 
			languageName.text = newLanguage;
			LocalizationManager.CurrentLanguage = newLanguage;

			Debug.Log(LocalizationManager.CurrentLanguage);
		} 
		else
		{ 

			languageNotSupportDialog.SetActive (true);
		}

	}
}
