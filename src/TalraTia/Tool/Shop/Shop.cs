using System.Collections.Generic;
using TalraTia.Tech.Items;

namespace TalraTia.Tool.Shop
{
    /// <summary>
    /// The shop, with its database of the skins the player has collected.
    /// </summary>
    public class Shop
    {
        public ShopDatabase Database = new ShopDatabase();

        public class ShopDatabase
        {
            public List<Skin> Collected = new List<Skin>();
        }
    }
}
