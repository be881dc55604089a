// 本地化插件的替换: 当前语言取系统界面语言 (CultureInfo.CurrentUICulture)。
using System;
using System.Globalization;

public enum LanguageCode { ZH, EN, Other }

public static class Language
{
	public static LanguageCode CurrentLanguage()
	{
		LanguageCode code;
		if (Enum.TryParse(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, true, out code))
			return code;
		return LanguageCode.Other;
	}
}
