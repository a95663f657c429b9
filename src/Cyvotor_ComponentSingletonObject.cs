using UnityEngine;

/// <summary>
/// Base of the scene's one-of-a-kind behaviours: instance is set in Awake, and Show and Hide switch
/// the object on and off.
/// </summary>
public class Cyvotor_ComponentSingletonObject<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T instance;

    void Awake()
    {
        instance = this as T;
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
