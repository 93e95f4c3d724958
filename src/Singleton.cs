/*
 * Gives each T one shared instance, built by the static initializer and read through me.
 */
using UnityEngine;

/// <summary>
/// 单例
/// </summary>
/// <typeparam name="T"></typeparam>
public class Singleton<T> where T : new()
{
    protected static T instance = new T();
    public static T me
    {
        get
        {
            return instance;
        }
    }
    protected Singleton()
    {

    }
}
