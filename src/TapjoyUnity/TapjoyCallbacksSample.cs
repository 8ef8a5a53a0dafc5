using UnityEngine.UI;
using TapjoyUnity;

namespace TapjoyUnity
{
	/// <summary>
	/// Sample of creating callbacks for notifications
	/// </summary>
	public class TapjoyCallbacksSample : TapjoyRuntimeCallbacks
	{
        /// <summary>
        /// This always returns a fixed empty value and reads no player state.
        /// </summary>
        public override string GetFyberUserId()
        {
            return string.Empty;
        }
    }
}
