/*
 * Holds the four level-button sprites; each Awake makes its object the static instance, so the
 * last one woken wins.
 */
using UnityEngine;

public class GameDefine : MonoBehaviour
{
    public static GameDefine instance;
    public Sprite sprLevelButtonOpen;
    public Sprite sprLevelButtonBossOpen;
    public Sprite sprLevelButtonLock;
    public Sprite sprLevelButtonBossLock;

    void Awake()
    {
        instance = this;
    }
}
