/*
 * Checks the MatrixAnalysis singleton against the shared sample database that TestDatabase builds.
 * Each test reads the JSON data of a result through TestDatabase.Columns and compares it with one
 * expected string. Several tests first insert rows with TestDatabase.Execute. These rows stay in
 * the database for whatever test runs next; only the PHRPA0002 row of E5 is deleted again. Year
 * and Matrix are set once, when the class is first used, so every test shares the same date.
 */
using Newtonsoft.Json;
using SoldeVex.PriveBex.Core.Application.Message;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace SoldeVex.PriveBex.Business.Talent.Tests
{
    public class MatrixAnalysisTests
    {
        /// <summary>
        /// The current year, so that inserted rows fall inside the window of recent years the
        /// reviews look at.
        /// </summary>
        private static readonly int Year = DateTime.Now.Year;
        /// <summary>
        /// An NB matrix on today's date in the yyyyMMdd form used by the tables' date columns.
        /// </summary>
        private static readonly Dictionary<string, object> Matrix = new Dictionary<string, object> { { "MatrixAnalysisType", "NB" }, { "Date", DateTime.Now.ToString("yyyyMMdd") } };

        /// <summary>
        /// A filter set with every field empty except PayClass. The tests below show an empty value
        /// narrows nothing, while "C1" or an ID range does.
        /// </summary>
        private static Dictionary<string, object> Employees(string PayClass)
        {
            return new Dictionary<string, object> { { "CompanyID", "" }, { "EmployeeArea", "" }, { "EmployeeIDFrom", "" }, { "EmployeeIDTo", "" },
                { "EmployeeOffice", "" }, { "Organization", "" }, { "PayClass", PayClass }, { "PayGradeTo", "" }, { "PayGradeFrom", "" } };
        }

        [Fact]
        public void GetQualificationReviewGivesTheJobsAndTheEmployeesProficiency()
        {
            // Columns joins a row's fields with spaces and the rows with " | ", so this expects
            // exactly two qualifications, Q3 and Q4, in that order.
            Assert.Equal("Q3 Financial Reporting 3 4 | Q4 - 2 0", TestDatabase.Columns(MatrixAnalysis.Instance.GetQualificationReview("E1").data,
                "QualificationID", "QualificationDescription", "ScoreObject", "ScoreEmployeeID"));
        }

        [Fact]
        public void GetKPIReviewGivesThePerspective2ScoreOfEachOfTheLastYears()
        {
            // A perspective '1' row for this year, so the assertion also shows that only
            // perspective '2' scores are returned.
            TestDatabase.Execute(string.Format("INSERT INTO PHRTL0001 VALUES ('E9', '{0}0101', '{0}1231', '1', 10)", Year));
            // Adds perspective '2' rows for this year and the three before: Year gets 70, Year-1
            // 71, Year-2 72 and Year-3 73.
            for (int i = 0; i < 4; i++)
            {
                TestDatabase.Execute(string.Format("INSERT INTO PHRTL0001 VALUES ('E9', '{0}0101', '{0}1231', '2', {1})", Year - i, 70 + i));
            }

            // Only three years come back, oldest first: Year-3 with 73 is left out, and the
            // perspective '1' score of 10 never appears.
            Assert.Equal(string.Format("{0} 72 | {1} 71 | {2} 70", Year - 2, Year - 1, Year), TestDatabase.Columns(MatrixAnalysis.Instance.GetKPIReview("E9").data, "Year", "Score"));
        }

        [Fact]
        public void GetJobResponsibilitiesGivesTheDutiesOfTheEmployeesOwnJob()
        {
            Assert.Equal("J10 Leads the finance team and approves the budget",
                TestDatabase.Columns(MatrixAnalysis.Instance.GetJobResponsibilities("E1").data, "ObjectID", "Responsibilities"));
        }

        [Fact]
        public void GetSalaryReviewDecryptsThePayOfTheComparedWageTypesOfTheLastYears()
        {
            // E6's amount is stored as plain text, and the ENCRYPTPAYROLL setting is not inserted
            // yet, so it is returned unchanged.
            TestDatabase.Execute(string.Format("INSERT INTO PHRPA0004 VALUES ('E6', '{0}0101', '{0}1231', '1000', '3000')", Year));
            Assert.Equal(Year + " 3000", TestDatabase.Columns(MatrixAnalysis.Instance.GetSalaryReview("E6").data, "Year", "Amount"));

            // The ENCRYPTPAYROLL row, valid from 20000101 to 99991231, makes the review decrypt
            // amounts. It is inserted only after E6 is checked.
            TestDatabase.Execute("INSERT INTO PHRPYCU0307 VALUES ('ENCRYPTPAYROLL', '20000101', '99991231', '1')");
            // E8 has 4000 in Year-2 and 5000 in Year-1 under wage type 1000. In Year it has 999
            // under wage type 9000 and 5500 under wage type 1100. All amounts are encrypted.
            TestDatabase.Execute(string.Format("INSERT INTO PHRPA0004 VALUES ('E8', '{0}0101', '{0}1231', '1000', '{1}'), ('E8', '{2}0101', '{2}1231', '1000', '{3}'), "
                + "('E8', '{4}0101', '{4}1231', '9000', '{5}'), ('E8', '{4}0101', '{4}1231', '1100', '{6}')",
                Year - 2, Encrypt("4000"), Year - 1, Encrypt("5000"), Year, Encrypt("999"), Encrypt("5500")));

            // Only Year-1 with 5000 and Year with 5500 return. The Year-2 row and the wage type
            // 9000 row are left out, and the decrypted text comes back as the amount.
            Assert.Equal(string.Format("{0} 5000 | {1} 5500", Year - 1, Year), TestDatabase.Columns(MatrixAnalysis.Instance.GetSalaryReview("E8").data, "Year", "Amount"));
        }

        // Encrypts an amount as the payroll stores it, with the key text that GetSalaryReview decrypts with.
        private static string Encrypt(string Text)
        {
            // Aes.Create gives a fresh random 16-byte IV. Placing it before the ciphertext gives
            // the layout SQLUtil.SDE splits at byte 16, and the same amount encrypts differently
            // on each call.
            using (Aes aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes("PAYROLL_ENCRYPTION_KEY_PLACEHOLDER"));
                return Convert.ToBase64String(aes.IV.Concat(aes.EncryptCbc(Encoding.UTF8.GetBytes(Text), aes.IV)).ToArray());
            }
        }

        [Fact]
        public void GetDashboardReviewGivesTheFourDimensionsWithTheirScores()
        {
            // Four fixed dimensions for E1, each with its score.
            Assert.Equal("Responsibilities 100 | Qualification 85 | Performance(KPI) 90 | Compensation 60",
                TestDatabase.Columns(MatrixAnalysis.Instance.GetDashboardReview("E1").data, "Dimension", "Score"));
        }

        [Fact]
        public void GetEmployeeReviewSummaryGivesTheIndexOfEachDimensionsScore()
        {
            // Set beside the dashboard scores above, 100, 85 and 90 fall in category A and 60
            // falls in category C. Each category carries its own talent action.
            Assert.Equal("Responsibilities A Extend role | Qualification A Certify | Performance(KPI) A Promote | Compensation C Review pay",
                TestDatabase.Columns(MatrixAnalysis.Instance.GetEmployeeReviewSummary("E1").data, "Dimension", "Category", "TalentAction"));
        }

        [Fact]
        public void SaveEmployeeReviewUpdatesTheRowOfADimensionOrAddsIt()
        {
            // The first save adds two rows for E7. The Compensation row is saved without a Score.
            SolreraResult first = MatrixAnalysis.Instance.SaveEmployeeReview(new List<Dictionary<string, object>>
            {
                new Dictionary<string, object> { { "EmployeeID", "E7" }, { "Dimension", "Qualification" }, { "Score", 85 }, { "Notes", "first" } },
                new Dictionary<string, object> { { "EmployeeID", "E7" }, { "Dimension", "Compensation" }, { "Notes", "fair" } }
            }, "TOKEN1");
            // The same employee and dimension again, so the Qualification row's notes become
            // "again" and no third row is added.
            SolreraResult second = MatrixAnalysis.Instance.SaveEmployeeReview(new List<Dictionary<string, object>>
            {
                new Dictionary<string, object> { { "EmployeeID", "E7" }, { "Dimension", "Qualification" }, { "Notes", "again" } }
            }, "TOKEN1");
            SolreraMessage message = new SolreraMessage();
            // Code 0 before EmployeeID filters on equality, as in TalentParamTests. With a null
            // menu, no authorisation filter applies.
            var rows = TalentParam.Instance.GetData("PHRPA9045", new Dictionary<string, object> { { "0EmployeeID", "E7" } }, null, null, ref message);

            Assert.True(first.success && second.success);
            // Exactly two rows remain: the second save replaced the Qualification notes and kept
            // the Compensation row.
            Assert.Equal("Compensation fair, Qualification again", string.Join(", ", rows.Select(r => r["Dimension"] + " " + r["Notes"])));
        }

        [Fact]
        public void GetCompensationGivesTheSalaryRangeOfTheJobOrElseOfThePosition()
        {
            string[] fields = { "Job", "Class", "MinSalary", "MidSalary", "MaxSalary" };

            // E1 gets the range of its job (class J).
            Assert.Equal("Manager J 15000000 20000000 25000000", TestDatabase.Columns(MatrixAnalysis.Instance.GetCompensation("E1").data, fields));
            // E4 gets the range of its position (class P), the fallback the test name describes
            // for when the job gives none.
            Assert.Equal("Office Assistant P 4000000 5000000 6000000", TestDatabase.Columns(MatrixAnalysis.Instance.GetCompensation("E4").data, fields));
        }

        [Fact]
        public void MatrixNBCountsTheEmployeesOfEachQuadrantTopRowFirst()
        {
            // Pulls each box id B1–B9 and its "Total Employee" count from MatrixNB's HTML. The
            // lazy .*? pairs each box with the nearest count after it, in page order.
            Func<string, string> quadrants = PayClass => string.Join(" ", Regex.Matches(MatrixAnalysis.Instance.MatrixNB(Matrix, Employees(PayClass)).data,
                @"(B\d)<br><b>.*?Total Employee : (\d+)").Select(m => m.Groups[1].Value + " " + m.Groups[2].Value));

            // With no pay class, four employees fall in boxes B7, B9 and B5 (two there). The top
            // row, B7–B9, comes first.
            Assert.Equal("B7 1 B8 0 B9 1 B4 0 B5 2 B6 0 B1 0 B2 0 B3 0", quadrants(""));
            // Pay class C1 removes one of the two B5 employees.
            Assert.Equal("B7 1 B8 0 B9 1 B4 0 B5 1 B6 0 B1 0 B2 0 B3 0", quadrants("C1"));
        }

        [Fact]
        public void GetDetailEmployeeQuadrantGivesTheEmployeesOfOneQuadrant()
        {
            // The two B5 employees of the unfiltered count, with name and organisation.
            Assert.Equal("E2 Bob O1 | E3 Carol O2", TestDatabase.Columns(MatrixAnalysis.Instance.GetDetailEmployeeQuadrant(Matrix, Employees(""), "B5").data,
                "EmployeeID", "FullName", "Organization"));

            Dictionary<string, object> employees = Employees("");
            employees["EmployeeIDFrom"] = "E1";
            employees["EmployeeIDTo"] = "E2";
            // The ID range E1–E2 keeps E2 and drops E3.
            Assert.Equal("E2", TestDatabase.Columns(MatrixAnalysis.Instance.GetDetailEmployeeQuadrant(Matrix, employees, "B5").data, "EmployeeID"));
        }

        [Fact]
        public void GetDetailEmployeeQuadrantKeepsAnEmployeeWithoutNameOrOrganisationOnTheDate()
        {
            string yesterday = DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
            // E5's PHRPA0002 and PHRPA0003 rows start today, so they are not in effect yesterday.
            // Its two KPI scores of 50 end yesterday and place it in B1.
            TestDatabase.Execute(string.Format("INSERT INTO PHRPA0002 VALUES ('E5', '{0}', '99991231', 'C01', 'A1', 'OF1', '1', '1', '1', 'PG1', 'O1', 'J20', 'P2'); "
                + "INSERT INTO PHRPA0003 VALUES ('E5', '{0}', '99991231', 'T1', 'AR1', 'C1', 'G3'); "
                + "INSERT INTO PHRTL0001 VALUES ('E5', '20000101', '{1}', '1', 50), ('E5', '20000101', '{1}', '2', 50)", Matrix["Date"], yesterday));

            // The matrix date is yesterday, when E5 has scores but no assignment.
            SolreraResult result = MatrixAnalysis.Instance.GetDetailEmployeeQuadrant(new Dictionary<string, object> { { "MatrixAnalysisType", "NB" }, { "Date", yesterday } },
                Employees(""), "B1");
            // Removes E5's assignment right after the call so it does not stay in the shared
            // database. Its PHRPA0003 and PHRTL0001 rows remain.
            TestDatabase.Execute("DELETE FROM PHRPA0002 WHERE EmployeeID = 'E5'");

            Assert.True(result.success);
            // E5 is listed even without assignment data. A missing name and organisation each read
            // as empty, which leaves two trailing spaces.
            Assert.Equal("E5  ", TestDatabase.Columns(result.data, "EmployeeID", "FullName", "Organization"));
        }
    }
}
