/*
 * Looks up localized text in CSV data, using the language name as the column.
 */
using UnityEngine;

public class LocalizationData : ICSVData<LocalizationData>
{
    public LocalizationData()
    {
        InitData("LocalizationData");
    }

    public string GetText(string key, LanguageType language)
    {
        return GetProperty(language.ToString(), key);
    }
}
