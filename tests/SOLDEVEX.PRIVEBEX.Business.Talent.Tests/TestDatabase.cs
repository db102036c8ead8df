using Microsoft.Data.Sqlite;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Xunit;

// The library's singletons share one database: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SoldeVex.PriveBex.Business.Talent.Tests
{
    public static class TestDatabase
    {
        // Makes the tests' database from the schema and the example's sample data, before any test runs.
        [ModuleInitializer]
        public static void Create()
        {
            // Deleted first so every run starts from the schema and sample data only, without rows
            // inserted by earlier runs.
            string path = Path.Combine(AppContext.BaseDirectory, "talent-tests.db");
            File.Delete(path);
            // Set before any library code runs, since the module initializer runs before any type
            // of this assembly is used.
            Environment.SetEnvironmentVariable("PRIVEBEX_DB", "Data Source=" + path);
            // The whole script goes in one command; Microsoft.Data.Sqlite runs each of its
            // statements in turn.
            Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")) + File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sample.sql")));
        }

        public static void Execute(string Sql)
        {
            // A new connection per call, so no connection is held open between tests.
            using (SqliteConnection connection = new SqliteConnection(Environment.GetEnvironmentVariable("PRIVEBEX_DB")))
            using (SqliteCommand command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = Sql;
                command.ExecuteNonQuery();
            }
        }

        // The fields of each row of a JSON result (one object or a list), a row to a part: "a b | c d".
        public static string Columns(string Json, params string[] Fields)
        {
            JToken data = JToken.Parse(Json);
            // A single object is wrapped so it formats like a list of one row.
            IEnumerable<JToken> rows = data is JArray ? data.Children() : new[] { data };
            // A missing field gives null, which Join writes as an empty part.
            return string.Join(" | ", rows.Select(r => string.Join(" ", Fields.Select(f => (string)r[f]))));
        }
    }
}
