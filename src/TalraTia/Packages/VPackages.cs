using TalraTia.Tech.Items;

namespace TalraTia.Packages
{
    /// <summary>
    /// The services the items reach: the shop and the item manager, once they are set up.
    /// </summary>
    public static class VPackages
    {
        public static class API
        {
            public static Tool.Shop.Shop Shop;
            public static ItemManager ItemManager;
        }
    }
}
