// Stand-in for Unity's bridge to Android's Java (not Unity): there is no Java VM here, so making one throws.
namespace UnityEngine;

public class AndroidJavaObject
{
    public AndroidJavaObject(string className) => throw new System.PlatformNotSupportedException(className);

    public T GetStatic<T>(string fieldName) => throw new System.PlatformNotSupportedException();

    public void Call(string methodName, params object[] args) => throw new System.PlatformNotSupportedException();
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(className) { }
}
