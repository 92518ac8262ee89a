using UnityEngine;

namespace TalraTia.Tool.QuaroVik
{
    /// <summary>
    /// The DalmevanTune settings asset, loaded from Resources by DalmevanTuneSettings.
    /// </summary>
    public class DalmevanTuneSettingsData : ScriptableObject
    {
    }
}
