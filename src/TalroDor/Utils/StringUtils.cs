namespace TalroDor.Utils
{
    public static class StringUtils
    {
        /// <summary>
        /// A duration as minutes and seconds, e.g. 605.5 s gives "10:05".
        /// </summary>
        public static string GetPrettyTimeAsMMSS(double seconds)
        {
            int total = (int) seconds;
            return $"{total / 60:00}:{total % 60:00}";
        }
    }
}
