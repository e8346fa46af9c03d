using UnityEngine;
using Newtonsoft.Json;

// This build's settings, read from Resources/BuildSetting.
public class BuildSetting : SingletonBase<BuildSetting>
{
    public LanguageType language;
    public bool showMoreGame;
    // Raised by the platform to show or hide the copyright line.
    public System.Action<bool> IsShowCopyrightEvent;

    public BuildSetting()
    {
        TextAsset jsonFile = Resources.Load("BuildSetting") as TextAsset;
        JsonConvert.PopulateObject(jsonFile.text, this);
    }
}
