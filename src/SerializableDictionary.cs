/*
 * Concrete serializable dictionary that keeps each value inside a Storage<T> wrapper, reading and
 * writing the wrapper's data field through the base class's storage-array hooks.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

public static class SerializableDictionary
{
    public class Storage<T> : SerializableDictionaryBase.Storage
    {
        public T data;
    }
}

public class SerializableDictionary<TKey, TValue, TValueStorage> : SerializableDictionaryBase<TKey, TValue, TValueStorage>
   where TValueStorage : SerializableDictionary.Storage<TValue>, new()
{
    public SerializableDictionary() { }
    public SerializableDictionary(IDictionary<TKey, TValue> dict) : base(dict) { }
    protected SerializableDictionary(SerializationInfo info, StreamingContext context) : base(info, context) { }
    /// <summary>
    /// Both hooks index the storage array the base class passes in; each element must already
    /// exist.
    /// </summary>
    protected override TValue GetValue(TValueStorage[] storage, int i) => storage[i].data;
    protected override void SetValue(TValueStorage[] storage, int i, TValue value) => storage[i].data = value;
}
