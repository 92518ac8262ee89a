namespace Dalmevan.Data.RemoteClassExporter
{
    /// <summary>
    /// Values are explicit, so reordering members never changes the number each name maps to.
    /// </summary>
    public enum MyEnum
    {
        /// <summary>
        /// First enum field.
        /// </summary>
        Val1 = 0,

        /// <summary>
        /// Second enum field.
        /// </summary>
        Val2 = 1,

        /// <summary>
        /// Third enum field.
        /// </summary>
        Val3 = 2,

        /// <summary>
        /// Fourth enum field.
        /// </summary>
        Val4 = 3,
    }
}
