// Small working replacement of I2 Localization's LocalizationManager; the host fills Languages, as the
// language source would.
using System.Collections.Generic;

namespace I2.Loc {
	public static class LocalizationManager {
		public static List<string> Languages = new List<string>();
		public static string CurrentLanguage { get; set; }

		public static bool HasLanguage(string language) => Languages.Contains(language);
	}
}
