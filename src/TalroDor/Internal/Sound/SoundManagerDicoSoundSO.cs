using UnityEngine;
using TalroDor.Internal.Settings;

namespace TalroDor.Internal.Sound
{
    public class SoundManagerDicoSoundSO : SOSingleton<SoundManagerDicoSoundSO>
    {
        /// <summary>
        /// SoundManager looks up every effect by name in this dictionary.
        /// </summary>
        public SoundFXDictionary dicSound;

        public void BuildDico()
        {
        }

        private string ConvertToValidIdentifier(string _name)
        {
            return null ;
        }
    }
}
