// Stand-in for the SerializableDictionary package's bases (SerializableDictionaryBase and its
// Storage): a Dictionary that Unity would store as key and value arrays. There is no Unity
// serializer here, so the dictionary itself holds the entries; the derived classes' GetValue and
// SetValue are what that serializer would call.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

public abstract class SerializableDictionaryBase
{
    public abstract class Storage { }
}

[Serializable]
public abstract class SerializableDictionaryBase<TKey, TValue, TValueStorage> : Dictionary<TKey, TValue>
{
    public SerializableDictionaryBase() { }
    public SerializableDictionaryBase(IDictionary<TKey, TValue> dict) : base(dict) { }
#pragma warning disable SYSLIB0051
    protected SerializableDictionaryBase(SerializationInfo info, StreamingContext context) : base(info, context) { }
#pragma warning restore SYSLIB0051
    protected abstract TValue GetValue(TValueStorage[] storage, int i);
    protected abstract void SetValue(TValueStorage[] storage, int i, TValue value);
}
