/*
 * Shuffles a list in place using the Fisher–Yates method.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class ShuffleList
{
    public static void Shuffle<T>(this IList<T> list)
    {
        int n = list.Count;
        while (n > 1)
        {
            n--;
            // Random.Range with ints excludes its maximum, so n + 1 lets k be n itself.
            int k = Random.Range(0, n + 1);

            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }
}
