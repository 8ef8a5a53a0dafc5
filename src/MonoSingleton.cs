using System;
using UnityEngine;

/// <summary>Singleton design pattern for use with <c>MonoBehaviour</c></summary>
public class MonoSingleton<T> : MonoBehaviour {

    static T _instance;

    /// <summary>This singleton instance</summary>
    public static T Instance {
        get {
            // Reading Instance before Awake assigns it, or after quit, logs and throws. Check
            // IsInitialized first when the instance may be absent.
            if (_instance != null)
                return _instance;
            else {
                string error = typeof(T).Name + " is not attached to a gameObject or the gameObject is not active.\n"
                             + "Make also sure to set 'Instance = this;' in your Awake() function!";
                Debug.LogError(error);
                throw new NullReferenceException(error);
            }
        }
        protected set { _instance = value; }
    }

    /// <summary>Use this instead of <c>Instance</c>, if you want to check without throwing an exception if</summary>
    public static bool IsInitialized {
        get { return _instance != null; }
    }

    /// <summary>Sets singleton instance to null when this instance is destroyed.</summary>
    protected virtual void OnApplicationQuit()
    {
        // After quit the instance is reset, so any later Instance access throws.
        _instance = default(T);
    }
}
