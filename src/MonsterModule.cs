/*
 * Serializable description of a monster: stats, turn count, sprite, audio and controlling
 * character.
 */
using UnityEngine;

[System.Serializable]
public class MonsterModule
{   
    public int id;
    public Character characterControl;
    public string type;
    public int hp;
    public int atk;
    public int turn;
    public string spriterName;
    public string audioNam;
    public bool powerTurn;
}
