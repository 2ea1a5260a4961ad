/*
 * Switches LocalizationManager to the language named in _Language when clicked, but only if
 * HasLanguage accepts that name.
 */
using UnityEngine;
namespace I2.Loc
{
	[AddComponentMenu("I2/Localization/SetLanguage")]
	public class SetLanguage : MonoBehaviour
	{
		public string _Language;
		

		public void OnClick()
		{
			ApplyLanguage ();
		}

		public void ApplyLanguage ()
		{
			if (LocalizationManager.HasLanguage(_Language,true,true ))
				LocalizationManager.CurrentLanguage = _Language;
		}
	}
}
