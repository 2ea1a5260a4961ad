/*
 * Static shortcuts that forward a term to LocalizationManager.GetTermTranslation, with
 * right-to-left fixing off and a maxLineLengthForRTL of 0 unless the caller gives them.
 */
using UnityEngine;

namespace I2.Loc
{
	// Very simple static class to retrieve the translations.
	public static class ScriptLocalization
	{
		public static string Get ( string Term )											      { return Get ( Term, false, 0 ); }
		public static string Get ( string Term, bool FixForRTL )							      { return Get ( Term, FixForRTL, 0 ); }
		public static string Get ( string Term, bool FixForRTL, int maxLineLengthForRTL)    
		{
			return LocalizationManager.GetTermTranslation(Term, FixForRTL, maxLineLengthForRTL);
		}
	}
}
