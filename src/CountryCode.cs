using UnityEngine;
using System.Globalization;
using System.Linq;

public static class CountryCode {
	// The language's two-letter code, as Localization.csv names its columns; empty when .NET does not know it.
	public static string ToCountryLang(SystemLanguage language) {
		var culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(c => c.EnglishName == language.ToString());
		return culture != null ? culture.TwoLetterISOLanguageName : "";
	}
}
