/*
 * Shows a weighted random pick from three labels in a text field, once at start and again each
 * time R is pressed.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using TalraTia.Tech.RVModules;
using TalraTia.Tech.WheelOfFortune;

namespace TalraTia.Tech
{
    public class DemoWeightedRandomizer : MonoBehaviour
    {
        public TextMeshProUGUI result;
        private WeightedRandomizer<string> randomizer;

        private void Start()
        {
            // The three weights add up to 1.
            randomizer = new WeightedRandomizer<string>(new (string, float)[]
            {
                ("WOF1", .1f),
                ("WOF2", .4f),
                ("WOF3", .5f)
            });

            NewRandom();
        }

        private void NewRandom()
        => result.text = randomizer.GetRand();

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.R))
            {
                NewRandom();
            }
        }
    }

}
