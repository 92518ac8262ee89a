using System.Linq;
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

        /// <summary>
        /// Keys each sound by its source's name made a valid identifier, the form SoundFX's
        /// constants take.
        /// </summary>
        public void BuildDico()
        {
            var sources = dicSound.Values.ToList();
            dicSound.Clear();
            foreach (var source in sources)
                dicSound[ConvertToValidIdentifier(source.name)] = source;
        }

        /// <summary>
        /// Characters that can't be in an identifier become '_', and a leading digit gets '_' in
        /// front: "Coin Sound 2" gives "Coin_Sound_2", "3Stars" gives "_3Stars".
        /// </summary>
        private string ConvertToValidIdentifier(string _name)
        {
            var chars = _name.Select(c => char.IsLetterOrDigit(c) || c == '_' ? c : '_').ToArray();
            var identifier = new string(chars);
            return identifier.Length == 0 || char.IsDigit(identifier[0]) ? "_" + identifier : identifier ;
        }
    }
}
