// Stand-in for Unity's Android bridge: no phone here, so members answer from the table Phone (or the
// object's values) by name and string arguments ("getString android_id"), else as an empty phone.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly Dictionary<string, object> Phone = new Dictionary<string, object>();
        public Dictionary<string, object> values;

        public AndroidJavaObject(string className, params object[] args) { }

        public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
        public T Get<T>(string fieldName) => Answer<T>(fieldName);
        public T GetStatic<T>(string fieldName) => Answer<T>(fieldName);

        T Answer<T>(string member, params object[] args)
        {
            string key = string.Join(" ", args.OfType<string>().Prepend(member));
            if ((values ?? Phone).TryGetValue(key, out object value)) return (T)value;
            if (typeof(T).IsArray) return (T)(object)Array.CreateInstance(typeof(T).GetElementType(), 0);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(key) : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
