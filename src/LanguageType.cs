// The names are the column names of the localization data.
public enum LanguageType
{
    Chinese,
    English
}
