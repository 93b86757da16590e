/*
 * Gives each subclass a static instance property that finds the first object of type T in the
 * scene on demand and caches it.
 */
using UnityEngine;

public class SingletonBehaviour<T> : MonoBehaviour
    where T : MonoBehaviour
{
    protected static T instance_;

    public static T instance
    {
        get
        {
            // Unity's null check also holds for destroyed objects, which forces a fresh lookup.
            if (instance_ == null)
            {
                instance_ = FindObjectOfType(typeof(T)) as T;
            }
            return instance_;
        }
    }
}
