/*
 * Fills a UI Text with the localized string for its key when the component starts.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class Localize : MonoBehaviour
{
    public Text uguiText;
    public string key = string.Empty;

    void Start()
    {
        // With no key set, the Text keeps whatever it already shows.
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        SetUGUIText();
    }

    void SetUGUIText()
    {

        // Falls back to a Text on the same GameObject when none is assigned.
        if (uguiText == null)
        {
            uguiText = GetComponent<Text>();
        }
        uguiText.text = MonoSingletonBase<LocalizationManager>.Instance.GetText(key);
    }

}
