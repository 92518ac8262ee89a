namespace TalroDor.FillShikaku
{
    /// <summary>
    /// Level colours by the first level they apply to, in ascending order.
    /// </summary>
    [System.Serializable]
    public class ColorLevelDictionary : SerializableDictionary<int, LevelColors, SerializableDictionary.Storage<LevelColors>>
    {
    }
}
