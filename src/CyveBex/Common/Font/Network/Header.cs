namespace CyveBex.Common.Font.Network
{
    /// <summary>
    /// Header for network request
    /// </summary>
    public class Header
    {
        /// <summary>
        /// One name/value pair; several headers need several Header objects.
        /// </summary>
        public string name; // For example "Content-Type"
        public string value; // For example "application/json"
    }
}
