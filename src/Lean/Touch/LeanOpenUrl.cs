using UnityEngine;

namespace Lean.Touch
{
	/// <summary>This component allows you to open the specified URL on a Unity event.</summary>
	public class LeanOpenUrl : MonoBehaviour
	{

		/// <summary>
		/// Intended for a UnityEvent that passes the URL string as the argument.
		/// </summary>
		public void Open(string url)
		{
		    Application.OpenURL(url);
	    }
	}
}
