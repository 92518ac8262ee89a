/*
 * Pick passes value to the currency's Collect, cast to int, so 2.9 passes 2.
 */
namespace TalraTia.Tech.Items {
    public class Picker : UnityEngine.MonoBehaviour {
        public TalraTia.Tech.Items.Currency currency;
        public double value;
        public void Pick() {
            currency.Collect((int) value);
        }
    }

}
