// Stand-in for the ad SDK, which can't be had here: it shows no ad and logs each call.
using UnityEngine;

public enum ADType { CPAD }

public enum ADSpot { Main }

public class ADInterface : MonoSingletonBase<ADInterface>
{
    public override void Init()
    {
        Debug.Log("ADInterface.Init");
    }

    public void SendADEvent(ADType type, ADSpot spot)
    {
        Debug.Log("ADInterface.SendADEvent " + type + " " + spot);
    }
}
