using UnityEngine;
using UnityEngine.SceneManagement;

namespace TapjoyUnity.Internal
{
	/// <summary>
	/// Dependency injections for Unity-specific functionality. Behavior may vary by platform.
	/// </summary>
	public sealed class TapjoyUnityInit : MonoBehaviour
	{
		/// <summary>
		/// The flag is static, so a second instance, or one in a reloaded scene, skips setup.
		/// Without it, the bindings would be installed again and the scene handlers added twice.
		/// </summary>
		private static bool initialized = false;

		/// <summary>
		/// Initializes Unity dependencies. This method should be called as
		/// early as possible.
		/// </summary>
		private void Awake()
		{
            if (!initialized)
            {
                initialized = true;
				
                // Register native bindings
                ApiBindingAndroid.Install();

                // Configure listeners for scene load/unload events
                SceneManager.sceneLoaded += (scene, mode) => UnityDependency.OnSceneLoaded(scene, scene.buildIndex, scene.name, scene.path, (int)mode);
                SceneManager.sceneUnloaded += (scene) => UnityDependency.OnSceneUnloaded(scene, scene.buildIndex, scene.name, scene.path);

                // Scene utility methods    
                UnityDependency.sceneCount = () => SceneManager.sceneCount;
                // The handler queries SceneManager on every call, so the values are current rather
                // than captured at startup.
                UnityDependency.GetSceneAt = (index) => SceneManager.GetSceneAt(index);

                // Stringify any object using Unity's JSON serializer
                UnityDependency.ToJson = JsonUtility.ToJson;
            }
		}
	}
}
