/*
 * Builds a new SQLite-backed IDatabase on every call, from PRIVEBEX_DB or else privebex.db in the
 * working directory.
 */
using SoldeVex.PriveBex.Data.Core;
using System;

namespace SoldeVex.PriveBex.Data.Access
{
    public static class DatabaseFactory
    {
        // The connection string comes from PRIVEBEX_DB.
        public static IDatabase Create()
        {
            return new SqliteDatabase(Environment.GetEnvironmentVariable("PRIVEBEX_DB") ?? "Data Source=privebex.db");
        }
    }
}
