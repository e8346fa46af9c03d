using UnityEngine;
using UnityEngine.UI;

// The hp lost in a hit, shown where it was lost.
public class HpLoseEffect : MonoBehaviour
{
    public Text t;

    public int hpLoseValue { set => t.text = "-" + value; }
}
