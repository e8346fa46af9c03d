/*
 * Shows the audio-state sprite on its button and switches it on each click.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour
{
    Button self;

    private void Start()
    {
        self = GetComponent<Button>();
        self.image.sprite = AudioManager.instance.GetSoundStatus();

        self.onClick.AddListener(() => OnClick());
    }

    private void OnClick()
    {
        // Calls ChangeMusicStatus on AudioManager and shows the sprite it returns.
        self.image.sprite = AudioManager.instance.ChangeMusicStatus();
    }
}
