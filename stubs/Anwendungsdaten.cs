// Stand-in for the maker's ElvoNex data access: opens the connection string named after DbVerbindung
// (SQLite through Mono.Data.Sqlite) and makes a missing database file from eb_basis.sql.
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.CompilerServices;
using Mono.Data.Sqlite;

[assembly: InternalsVisibleTo("Tests")]

namespace ElvoNex.Datenzugriff
{
    public enum DatenbankVerbindung
    {
        EB_Basis
    }

    public static class Anwendungsdaten
    {
        private static readonly object _Sperre = new object();

        public static DatenbankVerbindung DbVerbindung { get; set; }

        internal static SqliteConnection OeffneVerbindung()
        {
            var einstellung = ConfigurationManager.ConnectionStrings[DbVerbindung.ToString()];
            var verbindung = new SqliteConnection(einstellung.ConnectionString);
            lock (_Sperre)
            {
                bool neu = !File.Exists(new SqliteConnectionStringBuilder(einstellung.ConnectionString).DataSource);
                verbindung.Open();
                if (neu)
                {
                    using (var leser = new StreamReader(typeof(Anwendungsdaten).Assembly.GetManifestResourceStream("eb_basis.sql")))
                    {
                        Fuehre(verbindung, leser.ReadToEnd());
                    }
                }
            }
            return verbindung;
        }

        /// <summary>Runs sql with the values as parameters @p0, @p1, … and returns the rows.</summary>
        internal static List<object[]> Lies(string sql, params object[] werte)
        {
            var zeilen = new List<object[]>();
            using (var verbindung = OeffneVerbindung())
            using (var befehl = _Befehl(verbindung, sql, werte))
            using (var leser = befehl.ExecuteReader())
            {
                while (leser.Read())
                {
                    var zeile = new object[leser.FieldCount];
                    leser.GetValues(zeile);
                    zeilen.Add(zeile);
                }
            }
            return zeilen;
        }

        internal static int Fuehre(string sql, params object[] werte)
        {
            using (var verbindung = OeffneVerbindung())
            {
                return Fuehre(verbindung, sql, werte);
            }
        }

        private static int Fuehre(SqliteConnection verbindung, string sql, params object[] werte)
        {
            using (var befehl = _Befehl(verbindung, sql, werte))
            {
                return befehl.ExecuteNonQuery();
            }
        }

        private static SqliteCommand _Befehl(SqliteConnection verbindung, string sql, object[] werte)
        {
            var befehl = new SqliteCommand(sql, verbindung);
            for (int i = 0; i < werte.Length; i++)
            {
                befehl.Parameters.AddWithValue("@p" + i, werte[i]);
            }
            return befehl;
        }
    }
}
