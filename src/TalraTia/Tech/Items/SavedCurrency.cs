/*
 * Serializable saved state holding a currency amount as a double.
 */
namespace TalraTia.Tech.Items {
    [System.Serializable]
    public class SavedCurrency : TalraTia.Tech.Items.SavedItem {
        public double value;
        public SavedCurrency(double _value) {
            value = _value;
        }
    }

}
