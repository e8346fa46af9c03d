/*
 * Serializable save record of level progress, coins, stat bonuses and audio toggles.
 */
using UnityEngine;

[System.Serializable]
public class DataSaveModule
{
    public int levelMax;
    public int coin;
    public int hpAdd;
    public int atkAdd;
    public bool isSoundOn;
    public bool isMusicOn;
}
