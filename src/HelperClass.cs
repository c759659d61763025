using UnityEngine;
using UnityEngine.UI;

public static class HelperClass
{
	/// <summary>
	/// In Thai, every Text, inactive ones too, is run through ThaiFontAdjuster.
	/// </summary>
	public static void AdjustThaiLanguageForAllTextComponents()
	{
		if (PlayerPrefs.GetString("choosenLanguage") != "_th")
			return;
		foreach (Text text in Resources.FindObjectsOfTypeAll<Text>())
			text.text = ThaiFontAdjuster.Adjust(text.text);
	}
}
