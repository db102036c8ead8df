/*
 * Checks how TalentParam.GetData reads filter keys. A key is a one-digit operator code followed by
 * a field name: 0 equal, 1 greater, 2 and 4 an inclusive lower and upper bound, 3 less, 5 like, 6
 * not equal. Q1's IndexScore values run from 1 to 5, which the expected lists below bear out. A
 * menu ID adds the user's authorisation objects as a further filter, and failures come back as an
 * Error message with empty rows.
 */
using SoldeVex.PriveBex.Core.Application.Message;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SoldeVex.PriveBex.Business.Talent.Tests
{
    public class TalentParamTests
    {
        /// <summary>
        /// Joins one field of every returned row with commas, read with TOKEN1.
        /// </summary>
        private static string Read(string TableName, Dictionary<string, object> Param, string MenuID, string Field)
        {
            SolreraMessage message = new SolreraMessage();
            return string.Join(",", TalentParam.Instance.GetData(TableName, Param, MenuID, "TOKEN1", ref message).Select(r => r[Field].ToString()));
        }

        [Fact]
        public void GetDataSelectsTheRowsOfItsCodedFilters()
        {
            Dictionary<string, object> param = new Dictionary<string, object> { { "0ObjectID", "Q1" }, { "2IndexScore", "2" }, { "4IndexScore", "4" } };

            // The bounds 2 and 4 both hold, so both ends are included: 2,3,4.
            Assert.Equal("2,3,4", Read("PHROM0027", param, null, "IndexScore"));
        }

        [Theory]
        [InlineData("1IndexScore", "3", "4,5")]
        [InlineData("3IndexScore", "3", "1,2")]
        [InlineData("5ScoringDescription", "%ert", "5")]
        [InlineData("6IndexScore", "1", "2,3,4,5")]
        public void GetDataMapsEachOtherCodeToItsOperator(string Key, string Value, string Expected)
        {
            Dictionary<string, object> param = new Dictionary<string, object> { { "0ObjectID", "Q1" }, { Key, Value } };

            // For example, 1 with 3 gives 4,5, and 6 with 1 gives every score but 1.
            Assert.Equal(Expected, Read("PHROM0027", param, null, "IndexScore"));
        }

        [Fact]
        public void GetDataWithAMenuKeepsOnlyTheRowsTheUserIsAuthorisedFor()
        {
            // '*' allows every organisation. 'O1' allows one, and 'O2,O3' allows each listed
            // value.
            TestDatabase.Execute("INSERT INTO PCMAUTHOBJECT VALUES ('U1', 'ALL', 'Organization', '*'), ('U1', 'ONE', 'Organization', 'O1'), ('U1', 'LIST', 'Organization', 'O2,O3')");

            Assert.Equal("E1,E2,E3,E4", Read("PHRPA0002", null, "ALL", "EmployeeID"));
            Assert.Equal("E1,E2", Read("PHRPA0002", null, "ONE", "EmployeeID"));
            // The comma list is split: O2 and O3 bring E3 and E4.
            Assert.Equal("E3,E4", Read("PHRPA0002", null, "LIST", "EmployeeID"));

            SolreraMessage message = new SolreraMessage();
            // An unknown token gives no rows and an Error message, not all rows.
            Assert.Empty(TalentParam.Instance.GetData("PHRPA0002", null, "ONE", "NOTOKEN", ref message));
            Assert.Equal(MessageType.Error, message.type);
        }

        [Fact]
        public void GetDataReportsAFailedReadInTheMessage()
        {
            SolreraMessage message = new SolreraMessage();

            // A failed read returns an empty list, and SQLite's error text is passed on in the
            // message.
            Assert.Empty(TalentParam.Instance.GetData("PHRNOTABLE", null, null, null, ref message));
            Assert.Equal(MessageType.Error, message.type);
            Assert.Contains("no such table", message.text);
        }
    }
}
