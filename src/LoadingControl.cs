/*
 * Parses JSON text assets from Resources into the level, monster and card dictionaries held by
 * GameManager.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class LoadingControl : MonoBehaviour
{
    private void Awake()
    {
        // Only monster data is loaded here; LoadLevelsData and LoadCardData fill their
        // dictionaries only when called.
        LoadMonsterData();
    }

    public static void LoadLevelsData()
    {
        TextAsset jsonFile = Resources.Load("datalevels") as TextAsset;
        GameManager.levelDict = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonFile.text);
    }

    public static void LoadMonsterData()
    {
        TextAsset jsonFile = Resources.Load("datamonster") as TextAsset;
        GameManager.enemyDict = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonFile.text);
    }

    public static void LoadCardData()
    {
        TextAsset jsonFile = Resources.Load("datacartas") as TextAsset;
        GameManager.cardDict = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonFile.text);
    }
}
