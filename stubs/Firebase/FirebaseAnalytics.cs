// Stand-in for the Firebase Analytics SDK (Firebase.Analytics): there is no Firebase project
// here. Each event logged is printed with its parameters on standard error.
using System;
using System.Linq;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string Name;
        public readonly long Value;

        public Parameter(string parameterName, long parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }
    }

    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            var text = name + " " + string.Join(", ", parameters.Select(p => p.Name + "=" + p.Value));
            Console.Error.WriteLine("[Analytics] Firebase " + text);
        }
    }
}
