/*
 * Runs one battle: bunny, wolf and cat share a single hp pool, and the current level's monsters,
 * listed by name in GameManager.levelDict and described in enemyDict, come on one at a time at
 * monsterPos. Start fills the pool, loads the level data and brings on the first monster. Each
 * frame, Update checks for a dead monster, a spent turn counter and a dead team. Clearing the list
 * wins the level and raises levelMax when it was the highest open one; losing the team's hp
 * returns to level select.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using SpriterDotNetUnity;

public class GameplayControl : MonoBehaviour
{
    public static GameplayControl instance;
    public Character bunny;
    public Character wolf;
    public Character cat;
    public HpLoseEffect hpLoseEffect;
    public Transform monsterPos;
    public MonsterModule monster;
    public int playerShieldLevel;
    public int turnCount;
    // The team's hp is kept in a MonsterModule of its own, which bunny, wolf and cat share.
    MonsterModule team = new MonsterModule();
    int enemyIndex;
    bool monsterDying;

    public int hp { get => team.hp; set => team.hp = value; }
    public int monsterHp { get => monster.hp; set => monster.hp = value; }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        bunny.monster = team;
        wolf.monster = team;
        cat.monster = team;
        // For example, hpAdd 3 gives the team 23 hp.
        hp = 20 + GameManager.dataSave.hpAdd;
        LoadingControl.LoadLevelsData();
        NextEnemy();
    }

    void Update()
    {
        // monsterDying makes Death run once per monster; NextEnemy clears it for the next one.
        if (monsterHp <= 0 && !monsterDying)
        {
            monsterDying = true;
            monster.characterControl.Death();
        }
        if (turnCount <= 0)
        {
            // The counter is refilled before the attack, so the monster strikes once each time it
            // runs out.
            turnCount = monster.turn;
            monster.characterControl.Attack(monster.atk, false);
        }
        if (hp <= 0)
        {
            bunny.PlayDeath();
            wolf.PlayDeath();
            cat.PlayDeath();
            LoadSceneFading.LoadScene("scn_select_level");
        }
    }

    public void AttackClick()
    {
        bunny.Attack(5 + GameManager.dataSave.atkAdd);
    }

    // Brings on the level's next monster; after the last one the level is won.
    public void NextEnemy()
    {
        JArray enemies = (JArray)GameManager.levelDict[GameManager.currentLevel.ToString()];
        // enemyIndex counts the monsters already brought on; a level of two monsters ends on the
        // third call, when it equals Count 2.
        if (enemyIndex == enemies.Count)
        {
            if (GameManager.currentLevel == GameManager.dataSave.levelMax)
            {
                GameManager.dataSave.levelMax++;
            }
            LoadSceneFading.LoadScene("scn_select_level");
            return;
        }
        monster = ((JObject)GameManager.enemyDict[enemies[enemyIndex++].ToString()]).ToObject<MonsterModule>();
        GameObject obj = new GameObject(monster.spriterName);
        obj.transform.position = monsterPos.position;
        obj.AddComponent<SpriterDotNetBehaviour>();
        monster.characterControl = obj.AddComponent<Character>();
        monster.characterControl.monster = monster;
        turnCount = monster.turn;
        monsterDying = false;
    }
}
