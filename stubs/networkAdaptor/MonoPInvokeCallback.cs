// Stand-in for Unity's AOT.MonoPInvokeCallbackAttribute: marks a static method that the native plug-in calls back (no effect outside IL2CPP/AOT).
using System;

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
