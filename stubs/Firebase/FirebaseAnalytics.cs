// Stand-in for the Firebase Analytics SDK (Firebase.Analytics): there is no Firebase project
// here. Each event logged is recorded with its parameters and printed on standard error.
using System;
using System.Collections.Generic;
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
        /// <summary>What was logged, in order: each event with its parameters.</summary>
        public static readonly List<string> Logged = new List<string>();

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            var text = name + " " + string.Join(", ", parameters.Select(p => p.Name + "=" + p.Value));
            Logged.Add(text);
            Console.Error.WriteLine("[Analytics] Firebase " + text);
        }
    }
}
