namespace TalroDor.Internal.Sound
{
    /// <summary>
    /// The sound effects by name.
    /// </summary>
    [System.Serializable]
    public class SoundFXDictionary : SerializableDictionary<string, AAAudioSource, SerializableDictionary.Storage<AAAudioSource>>
    {
        /// <summary>
        /// The effect of that name, or null when there is none.
        /// </summary>
        public AAAudioSource GetElement(string fxName)
        {
            return TryGetValue(fxName, out AAAudioSource s) ? s : null;
        }
    }
}
