// Stand-in for Mono.Android's Android.Runtime.GeneratedEnumAttribute: marks parameters whose enum was generated from Java ints.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }
}
