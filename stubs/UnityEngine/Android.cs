// Stand-in for Unity's Android bridge: there is no Android or ad network here, so the activity
// behind UnityPlayer.currentActivity only logs each call made to it.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android call: " + className + "." + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        /// <summary>
        /// Any static field reads as an object that logs its calls, such as currentActivity.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(fieldName);
        }
    }
}
