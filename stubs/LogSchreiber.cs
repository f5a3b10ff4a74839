// Stand-in for the maker's ElvoNex library: log entries go to standard error, one line each.
using System;

namespace ElvoNex
{
    public enum LogLevel
    {
        Information,
        DETAIL,
        FEHLER,
        ECC
    }

    public static class LogSchreiber
    {
        public static void SchreibeLogEintrag(LogLevel level, string text, string benutzer, string programm, Exception ausnahme = null)
        {
            Console.Error.WriteLine("{0:s} {1} [{2}/{3}] {4}{5}", DateTime.Now, level, programm, benutzer, text, ausnahme == null ? "" : " " + ausnahme.Message);
        }

        public static void SchreibeException(Exception ausnahme, string benutzer, string programm)
        {
            SchreibeLogEintrag(LogLevel.FEHLER, ausnahme.ToString().Replace(Environment.NewLine, " | "), benutzer, programm);
        }
    }
}
