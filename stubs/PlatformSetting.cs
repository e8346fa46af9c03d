// Stand-in for the publisher's platform, which can't be had here: it logs the call and opens nothing.
using UnityEngine;

public class PlatformSetting : MonoSingletonBase<PlatformSetting>
{
    public override void Init() { }

    public void MoreGame()
    {
        Debug.Log("PlatformSetting.MoreGame");
    }
}
