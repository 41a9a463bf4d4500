// Stand-in for Unity's Android bridge (AndroidJNI, AndroidJavaClass, AndroidJavaObject): the Java
// side lives on the device, so each Call prints the Java class, the method and its arguments.
using System;

namespace UnityEngine
{
    public static class AndroidJNI
    {
        public static int AttachCurrentThread()
        {
            return 0;
        }
    }

    public class AndroidJavaObject
    {
        readonly string _className;

        public AndroidJavaObject(string className, params object[] args)
        {
            _className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("Java: " + _className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public override string ToString()
        {
            return _className;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        /// <summary>
        /// A static field's object, named after the class and the field.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)new AndroidJavaObject(this + "." + fieldName);
        }
    }
}
