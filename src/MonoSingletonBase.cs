/*
 * Provides a lazily found or created single instance of a MonoBehaviour type.
 */
using UnityEngine;

public abstract class MonoSingletonBase<T>: MonoBehaviour where T: MonoBehaviour
{
    private static  T instance;

    public static T Instance
    {
        get {
            if (instance == null)
            {
                // Looks for an existing scene object first; a new GameObject named after the type
                // is created only when none exists.
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject obj = new GameObject();
                    obj.name = "(Singleton)" + typeof(T);
                    instance = obj.AddComponent<T>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Subclasses must supply their own initialization.
    /// </summary>
    public abstract void Init();

}
