/*
 * Gives a plain class one lazily created shared instance.
 */
using UnityEngine;

public abstract class SingletonBase<T> where T: new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            // Created on first access through the parameterless constructor.
            if (instance == null)
            {
                //创建一个T实例化对象
                instance = new T();
            }
            return instance;

        }
    }

    public virtual void Init() { }
}
