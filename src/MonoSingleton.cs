/// <summary>
/// SingleMono类型
/// </summary>

using System;
using Object = UnityEngine.Object;
using UnityEngine;

/// <summary>
/// Mono类型的子类型单例类
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    /// <summary>
    /// Same as reading the instance property.
    /// </summary>
    public static T GetInstance() { return instance; }

    private static T m_Instance = null;
    public static T instance
    {
        get
        {
            if (m_Instance == null)
            {
                // A T already in the scene is adopted and gets Init here rather than from its
                // Awake.
                m_Instance = FindObjectOfType(typeof(T)) as T;
                if (m_Instance == null)
                {
                    // Awake registers the new instance and runs its Init.
                    m_Instance = new GameObject("SingletonOf" + typeof(T).ToString(), typeof(T)).GetComponent<T>();
                }
                else
                {
                    m_Instance.Init();
                }
            }
            return m_Instance;
        }
    }

    void Awake()
    {
        // Only the first instance registers, runs Init and is kept across scene loads; a later
        // duplicate is neither registered nor destroyed, and the getter never returns it.
        if (m_Instance == null)
        {
            m_Instance = this as T;
            m_Instance.Init();
            DontDestroyOnLoad(this);
        }
        //各Manager派生类还可以在这里继续添加各自的初始化操作
        //比如AudioManger可以在这里根据Profile的配置，动态创建出AudioSource组件
    }

    // 这里说明
    // 组件一般会先于Singleton对象Awake，所以组件的Awake(或OnEnable)时，单例不一定存在的。
    // 但是Start方法执行时机在Awake(或OnEnable)之后，而在Start中当然是可以安全获得Singleton对象的。
    public virtual void Init()
    {

    }

    //这里特别说明一下，望周知 如果使用 DestoryImmediate 进行销毁，由于会短期内导致多次创建，所以会导致小概率的创建多次Manager
    void OnApplicationQuit()
    {
        // With the reference cleared, any access during shutdown repeats the search or creates a
        // new object.
        m_Instance = null;
    }
}
