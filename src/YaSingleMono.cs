/*
 * Each subclass's Awake stores itself in the static Instance, so a later-awakened object replaces
 * an earlier one.
 */
using UnityEngine;

public class YaSingleMono<T> : MonoBehaviour where T : YaSingleMono<T>
{
    public static T Instance;
    protected virtual void Awake()
    {
        Instance = this as T;
    }
}
