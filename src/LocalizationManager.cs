/*
 * Holds the current language, returns localized strings for it and notifies listeners when it
 * changes.
 */
using UnityEngine;

public class LocalizationManager : MonoSingletonBase<LocalizationManager>
{
    public LanguageType curLanguage = LanguageType.Chinese;

    public System.Action languageChangeEvent;

    private void Awake()
    {
        Init();
    }

    public override void Init()
    {
        //代码修改时置空，防止重复赋值
        languageChangeEvent = null;
        // The starting language comes from the build settings, not from the field's default.
        curLanguage = BuildSetting.Instance.language;
    }

    public string GetText(string key)
    {
        // Literal backslash-n sequences in the CSV are turned into real line breaks, each preceded
        // by a space.
        return SingletonBase<LocalizationData>.Instance.GetText(key, curLanguage).Replace(@"\n"," \n");
    }

    public void SetLanguage(LanguageType language)
    {
        Debug.Log("设置语种:"+ language);
        curLanguage = language;
        if (languageChangeEvent != null)
        {
            languageChangeEvent();
        }

    }

}
