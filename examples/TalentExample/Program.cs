/*
 * Rebuilds a fresh SQLite file next to the executable from schema.sql and sample.sql, points the
 * library at it through PRIVEBEX_DB, and prints the data strings of a career-planning call and a
 * nine-box matrix call.
 */
using Microsoft.Data.Sqlite;
using SoldeVex.PriveBex.Business.Talent;
using System;
using System.Collections.Generic;
using System.IO;

namespace SoldeVex.PriveBex.Examples
{
    // Uses the talent library as the web layer does, on a database made from the schema and the sample data.
    public class Program
    {
        public static void Main()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "talent-example.db");
            // Deleting first means each run starts from only the schema and sample rows;
            // File.Delete does nothing when the file is absent.
            File.Delete(path);
            // This must be set before any library call, because DatabaseFactory.Create reads
            // PRIVEBEX_DB each time and otherwise falls back to privebex.db.
            Environment.SetEnvironmentVariable("PRIVEBEX_DB", "Data Source=" + path);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + path))
            using (SqliteCommand command = connection.CreateCommand())
            {
                connection.Open();
                // Both scripts are joined into one command text, and ExecuteNonQuery runs every
                // statement in it in turn.
                command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")) + File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "sample.sql"));
                command.ExecuteNonQuery();
            }

            Console.WriteLine("Career planning of employee E2:");
            Console.WriteLine(TalentImplementation.Instance.CareerPlanning("E2", "", "", "", "", "", "", "", "", "", "TOKEN1", "").data);

            Dictionary<string, object> matrix = new Dictionary<string, object> { { "MatrixAnalysisType", "NB" }, { "Date", DateTime.Now.ToString("yyyyMMdd") } };
            Dictionary<string, object> employees = new Dictionary<string, object> { { "CompanyID", "" }, { "EmployeeArea", "" }, { "EmployeeIDFrom", "" }, { "EmployeeIDTo", "" },
                { "EmployeeOffice", "" }, { "Organization", "" }, { "PayClass", "" }, { "PayGradeTo", "" }, { "PayGradeFrom", "" } };
            Console.WriteLine("Nine-box matrix NB:");
            Console.WriteLine(MatrixAnalysis.Instance.MatrixNB(matrix, employees).data);
        }
    }
}
