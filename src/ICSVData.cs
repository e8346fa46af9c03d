using System.Collections.Generic;
using UnityEngine;

// A CSV table: the first row names the columns, the first column holds each row's key.
public abstract class ICSVData<T> : SingletonBase<T> where T : new()
{
    private Dictionary<(string, string), string> cells = new();

    public void InitData(string name)
    {
        TextAsset csvFile = Resources.Load(name) as TextAsset;
        string[] rows = csvFile.text.Split('\n');
        string[] columns = rows[0].Split(',');
        for (int i = 1; i < rows.Length; i++)
        {
            string[] row = rows[i].Split(',');
            for (int j = 1; j < row.Length; j++)
            {
                cells[(columns[j], row[0])] = row[j];
            }
        }
    }

    public string GetProperty(string column, string key)
    {
        return cells[(column, key)];
    }
}
