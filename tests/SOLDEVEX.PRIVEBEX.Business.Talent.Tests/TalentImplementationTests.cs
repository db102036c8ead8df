/*
 * Checks TalentImplementation's gap scoring on the shared sample database. The scores of
 * TalentCalculation reappear in SuccesionPlanning and CareerPlanning, so the three tests' numbers
 * can be traced into one another. Both planning methods take long lists of positional string
 * filters, where an empty string leaves that filter unused.
 */
using SoldeVex.PriveBex.Core.Application.Message;
using System.Linq;
using Xunit;

namespace SoldeVex.PriveBex.Business.Talent.Tests
{
    public class TalentImplementationTests
    {
        [Fact]
        public void TalentCalculationGivesTheGapAndScoreOfEachQualificationOfTheJob()
        {
            SolreraResult result = new SolreraResult();
            var rows = TalentImplementation.Instance.TalentCalculation("E1", "J10", "TOKEN1", "", ref result);

            Assert.True(result.success);
            // Gap is profile minus requirement: Q1 5−4=1, Q2 2−3=−1. Score is profile over
            // requirement times 100: 125.00 and 66.67. ScoreWeight is the score times 0.6 and 0.4,
            // giving 75.00 and 26.67.
            Assert.Equal("Q1 4 5 1 125.00 75.00 | Q2 3 2 -1 66.67 26.67", string.Join(" | ", rows.Select(r =>
                string.Join(" ", r["Qualification"], r["JobRequirement"], r["EmployeeProfile"], r["Gap"], r["Score"], r["ScoreWeight"]))));
        }

        [Fact]
        public void TalentCalculationOfAJobWithoutQualificationAnswersInTheUsersLanguage()
        {
            SolreraResult result = new SolreraResult();

            // J30 has no qualifications, so no rows come back and success is false. The message is
            // in the language of TOKEN2's user.
            Assert.Empty(TalentImplementation.Instance.TalentCalculation("E1", "J30", "TOKEN2", "", ref result));
            Assert.False(result.success);
            Assert.Equal("jabatan tidak memiliki kualifikasi", result.message.text);
        }

        [Fact]
        public void SuccesionPlanningScoresTheSelectedEmployeesAgainstAJob()
        {
            SolreraResult result = TalentImplementation.Instance.SuccesionPlanning("J10", "", "", "", "", "", "", "", "", "", "O1", "", "", "", "", "", "", "", "TOKEN1", "");

            // E1's 101.67 is the sum of its ScoreWeight values above, 75.00 + 26.67, and ranks
            // High. E2's 45.00 ranks Low.
            Assert.Equal("E1 Alice G5 J10 - Manager O1 - Finance P1 - Finance Manager High 101.67 | E2 Bob G3 J20 - Analyst O1 - Finance P2 - Finance Analyst Low 45.00",
                TestDatabase.Columns(result.data, "Employee", "EmployeeName", "EmployeeGrade", "Job", "Organization", "Position", "Category", "Score"));
            // The sixteenth argument, "L3", keeps only E1.
            Assert.Equal("E1", TestDatabase.Columns(TalentImplementation.Instance.SuccesionPlanning("J10", "", "", "", "", "", "", "", "", "", "O1", "", "", "", "", "L3", "", "", "TOKEN1", "").data,
                "Employee"));
            // The grade range G3–G4 in the ninth and tenth arguments keeps E2 (G3) and drops E1
            // (G5).
            Assert.Equal("E2 G3", TestDatabase.Columns(TalentImplementation.Instance.SuccesionPlanning("J10", "", "", "", "", "", "", "", "G3", "G4", "O1", "", "", "", "", "", "", "", "TOKEN1", "").data,
                "Employee", "EmployeeGrade"));
        }

        [Fact]
        public void CareerPlanningScoresTheEmployeeForEachJobWithQualifications()
        {
            SolreraResult result = TalentImplementation.Instance.CareerPlanning("E2", "", "", "", "", "", "", "", "", "", "TOKEN1", "");

            Assert.True(result.success);
            // E2's 45.00 for J10 matches its SuccesionPlanning score. Its 75.00 for J20 ranks
            // Medium.
            Assert.Equal("J10 Manager Low 45.00 | J20 Analyst Medium 75.00", TestDatabase.Columns(result.data, "Job", "JobDesc", "Category", "Score"));

            // A J20 row with T2 in the column that the fourth CareerPlanning argument filters on.
            TestDatabase.Execute("INSERT INTO PHROM0014 VALUES ('J20', 'J', '20000101', '99991231', 'T2', 'AR1', 'C1', 9000000, 11000000, 13000000)");
            Assert.Equal("J20", TestDatabase.Columns(TalentImplementation.Instance.CareerPlanning("E2", "", "", "T2", "", "", "", "", "", "", "TOKEN1", "").data, "Job"));
            // Without that filter, the added row still leaves both jobs in the result.
            Assert.Equal("J10 | J20", TestDatabase.Columns(TalentImplementation.Instance.CareerPlanning("E2", "", "", "", "", "", "", "", "", "", "TOKEN1", "").data, "Job"));
        }
    }
}
