// Stand-in for Il2CppDummyDll, the attributes an Il2Cpp dump tool writes on the types it dumps:
// Token (the metadata token) and FieldOffset (the field's offset in memory). They only record
// those values; nothing reads them.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All)]
    public class TokenAttribute : Attribute
    {
        public string Token;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class FieldOffsetAttribute : Attribute
    {
        public string Offset;
    }
}
