// Replacement for ASETool's ColoredLogger: prints each formatted line with its level (the colour is Unity's
// console's only).
using System;
using UnityEngine;

namespace ASETool
{
    public static class ColoredLogger
    {
        public static void LogDebug(Color color, string format, params object[] args)
        {
            Write("DEBUG", format, args);
        }

        public static void LogInfo(Color color, string format, params object[] args)
        {
            Write("INFO", format, args);
        }

        public static void LogError(Color color, string format, params object[] args)
        {
            Write("ERROR", format, args);
        }

        static void Write(string level, string format, object[] args)
        {
            Console.WriteLine("[" + level + "] " + string.Format(format, args));
        }
    }
}
