// Stand-in for Unity's Android bridge and the game's Java activity, which is not here: a call only
// logs "java <method>(<args>)". So a purchase (cheMsg) is never paid and no ActivityPayCallBack
// comes back; video, banner, interstitial and rate show nothing.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject();

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("java " + methodName + "(" + string.Join(", ", args) + ")");
		}

		public void CallStatic(string methodName, params object[] args) { Call(methodName, args); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
