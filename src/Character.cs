/*
 * Drives a Spriter-animated combatant by playing its death, attack, damage and idle animations and
 * applying attack results to shared state on GameplayControl.instance. Start must run first, since
 * it fetches the animator and subscribes to finished-animation events. Attack starts a delayed
 * coroutine that lowers either the monster's hp or the player's hp and moves the floating damage
 * effect. Death waits one second, then advances to the next enemy and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SpriterDotNetUnity;
using Spriter2UnityDX;
using SpriterDotNet;
using DG.Tweening;
using System;

public class Character : MonoBehaviour
{
    public CharacterState state;
    [HideInInspector]
    public UnityAnimator animator;
    int dmg;

    public MonsterModule monster;
    private void Awake()
    {

    }
    // Start is called before the first frame update
    void Start()
    {
        SpriterDotNetBehaviour spriterDotNetBehaviour = GetComponent<SpriterDotNetBehaviour>();
        // The animator comes from the SpriterDotNetBehaviour on this same GameObject.
        animator = spriterDotNetBehaviour.Animator;
        state = CharacterState.IDLE;
        animator.AnimationFinished += Animator_AnimationFinished;
    }

    public void Death()
    {
        animator.Play("death");
        StartCoroutine(DeathCoroutine());
    }
    public void PlayDeath()
    {
        animator.Play("death");

    }
    IEnumerator DeathCoroutine()
    {


        // Realtime waits ignore Time.timeScale.
        yield return new WaitForSecondsRealtime(1);
        GameplayControl.instance.NextEnemy();
        Destroy(gameObject);
    }
    public void Attack(int _dmg, bool targetIsMonster = true)
    {
        animator.Play("attack");
       
        if (targetIsMonster)
        {
            StartCoroutine(TakeDmgMonster(_dmg));
        }
        else
        {
            StartCoroutine(TakeDmgPlayer(_dmg));
        }
    }
    IEnumerator TakeDmgPlayer(int _dmg)
    {
        if (monster != null )
        {
            // Enum.Parse throws if audioNam does not name an AudioClipType member.
            AudioClipType currentMonsterAudio = (AudioClipType)Enum.Parse(typeof(AudioClipType), monster.audioNam);

            AudioManager.instance.PlaySound(currentMonsterAudio);
        }
        yield return new WaitForSecondsRealtime(.3f);
        // Any positive shield level cancels the hit: the effect shows here with a fixed label and
        // hp stays unchanged.
        if (GameplayControl.instance.playerShieldLevel >0)
        {
            
            GameplayControl.instance.hpLoseEffect.transform.position = transform.position;
            GameplayControl.instance.hpLoseEffect.hpLoseValue = _dmg;
            GameplayControl.instance.hpLoseEffect.t.text = "闪避";
            
            yield break;

        }

        GameplayControl.instance.bunny.Damage();
        GameplayControl.instance.wolf.Damage();
        GameplayControl.instance.cat.Damage();
        // The effect sits 0.3 units right of and above the bunny.
        GameplayControl.instance.hpLoseEffect.transform.position = new Vector3(GameplayControl.instance.bunny.transform.position.x + .3f, GameplayControl.instance.bunny.transform.position.y + .3f, 0);
        GameplayControl.instance.hpLoseEffect.hpLoseValue = _dmg;
        Debug.Log("Take Damage " + _dmg);

        GameplayControl.instance.hp -= _dmg;

    }

    IEnumerator TakeDmgMonster(int _dmg)
    {
        yield return new WaitForSecondsRealtime(1.4f);
        GameplayControl.instance.monster.characterControl.Damage();
        GameplayControl.instance.hpLoseEffect.transform.position = GameplayControl.instance.monsterPos.transform.position;
        // A zero or negative amount leaves the effect's previous value in place.
        if (_dmg > 0)
        {
            GameplayControl.instance.hpLoseEffect.hpLoseValue = _dmg;
        }


        Debug.Log("Take Damage " + _dmg);
        Debug.Log("GameplayControl.instance.monsterHp=" + GameplayControl.instance.monsterHp);
        GameplayControl.instance.monsterHp -= _dmg;
        // For example, monsterHp 10 and dmg 4 leaves 6, so turnCount drops by one after 0.5
        // seconds; dmg 10 leaves 0 and turnCount is unchanged.
        if (GameplayControl.instance.monsterHp >0)
        {
            yield return new WaitForSecondsRealtime(.5f);
            GameplayControl.instance.turnCount -= 1;
            Debug.Log("Next turn");
        }

    }
    public void Damage()
    {
        animator.Play("damage");
    }
    private void Animator_AnimationFinished(string obj)
    {
        // Any finished animation returns to idle only while the monster's hp is positive.
        if (monster.hp>0)
        {
            animator.Play("idle");
        }
    }
}
