/*
 * Builds talent-review data for one employee, and matrix views for a filtered set of employees, by
 * reading effective-dated rows through the shared IDatabase and returning results in a
 * SolreraResult with JSON in data. Most single-employee reads keep rows whose StartDate/EndDate
 * bracket today's date string, take the first match, and fill plain dictionaries before
 * serialising. GetDashboardReviewDetail feeds both GetDashboardReview and
 * GetEmployeeReviewSummary, and the summary maps each score onto index categories. The matrix path
 * runs GetEmployeeList, then GetEmployeeQuadrant, which calls GetEmployeeScore for each employee;
 * MatrixNB renders the counts as an HTML table and GetDetailEmployeeQuadrant lists the employees
 * of one quadrant. Each public method catches its own errors and reports them through a
 * SolreraMessage whose text comes from the innermost of up to two nested exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SoldeVex.PriveBex.Data.Access;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Common;

using SoldeVex.PriveBex.Core.Security;
using SoldeVex.PriveBex.Data.Element;
using SoldeVex.PriveBex.Business.AuthorizationObject;
namespace SoldeVex.PriveBex.Business.Talent
{
    /// <summary>
    /// Keeps no per-call state beyond the database handle, so the methods can be called in any
    /// order and each lookup queries again.
    /// </summary>
    public class MatrixAnalysis
    {

        /// <summary>
        /// Database access for every query in this class; it is assigned once in the constructor,
        /// so callers sharing Instance share this one handle.
        /// </summary>
        private IDatabase db;

        /// <summary>
        /// Created lazily on the first read of Instance. The constructor is public as well, so
        /// other code can still create separate instances, each with its own database handle.
        /// </summary>
        private static MatrixAnalysis instance = null;

        public static MatrixAnalysis Instance
        {
            get
            {
                if (instance == null)
                    instance = new MatrixAnalysis();
                return instance;
            }
        }



        public MatrixAnalysis()
        {
            db = DatabaseFactory.Create();
        }

        /// <summary>
        /// Lists the qualifications required by the employee's current job, or by the position when
        /// the job field is empty. Each entry holds the required proficiency (ScoreObject) and the
        /// employee's own proficiency (ScoreEmployeeID, "0" when none is on record). With no
        /// current PHRPA0002 row, data stays unset and success stays true.
        /// </summary>
        public SolreraResult GetQualificationReview(string EmployeeID)
        {
            #region "Variabel"

            SolreraResult result = new SolreraResult();
            SolreraMessage message = new SolreraMessage();
            List<WhereClause> WhClause = new List<WhereClause>();
            List<Dictionary<string,object>> output = new List<Dictionary<string,object>>();
            result.success = true;
            // Today as a date string; every effective-date filter below compares against it, so
            // only rows active on the day of the call count.
            string _today = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

            #endregion

            try
            {
                WhClause.Clear();
                WhClause.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = EmployeeID });
                WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

                // When several current rows exist for the employee, only the first is used below.
                var ListEmployee = db.GetData("PHRPA0002", WhClause);

                if (ListEmployee.Count() > 0)
                {
                    #region "Variabel"

                    var EmployeeRecord = ListEmployee.FirstOrDefault();

                    var _jobID = EmployeeRecord["Job"].ToString();
                    var _objectClass = "J";

                    // An empty Job falls back to Position and switches the object class from J to
                    // P, so the next query reads requirements attached to the position instead.
                    if (_jobID == "")
                    {
                        _jobID = EmployeeRecord["Position"].ToString();
                        _objectClass = "P";
                    }
                    #endregion

                    #region "Get Job Information"

                    WhClause.Clear();
                    WhClause.Add(new WhereClause() { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = _jobID });
                    WhClause.Add(new WhereClause() { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = _objectClass });
                    WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                    WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today});
                    // QualType uses GreaterEqualThan against "0004", so every type from that code
                    // upward is included, in the ordering the database applies to that field.
                    WhClause.Add(new WhereClause() { FieldName = "QualType", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = "0004" });

                    // Returns one row per required qualification, with its Qualification ID and
                    // Proficiency.
                    var ListJobQualification = db.GetData("PHROM0008", WhClause);
                    #endregion

                    if (ListJobQualification.Count() > 0)
                    {
                        #region "Get JOB Qualification"

                        WhClause.Clear();
                        WhClause.Add(new WhereClause() { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = "Q" });
                        WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                        WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

                        // Loads all current class Q objects once, so the loop below finds
                        // descriptions in memory instead of querying once per requirement.
                        var ListQualification = db.GetData("PHROM0001", WhClause);

                        foreach (var Items in ListJobQualification)
                        {
                            var data = new Dictionary<string, object>();
                            data.Add("QualificationID",Items["Qualification"].ToString());

                            // When no current Q object matches, the description is "-" rather than
                            // missing, so every output row carries the same keys.
                            var _getQualification = ListQualification.Where(a => a["ObjectID"].ToString() == Items["Qualification"].ToString());

                            if (_getQualification.Count() > 0)
                                data["QualificationDescription"] = _getQualification.FirstOrDefault()["ObjectDescription"].ToString();
                            else
                                data["QualificationDescription"] = "-";

                            // The required level is kept as text, exactly as stored.
                            data.Add("ScoreObject", Items["Proficiency"].ToString());
                            // Starts at "0" and is overwritten below only when the employee holds
                            // a matching qualification.
                            data.Add("ScoreEmployeeID", "0");

                            output.Add(data);
                        }

                        #endregion
                    }

                    #region "get Employee Assessment"

                    // This runs even when the job has no requirements; output is then empty,
                    // nothing can match, and the result is an empty list.
                    WhClause.Clear();
                    WhClause.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = EmployeeID });
                    WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                    WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

                    var ListEmployeeQualification = db.GetData("PHRPA0045", WhClause);

                    if (ListEmployeeQualification.Count() > 0)
                    {
                        foreach (var Items in ListEmployeeQualification)
                        {
                            // FirstOrDefault returns the same dictionary held in output, so the
                            // assignment updates that row in place. If the employee has several
                            // current rows for one qualification, the last one processed wins. The
                            // employee's qualifications that the job does not require are ignored.
                            var _getQualification = output.Where(a => a["QualificationID"].ToString() == Items["QualificationID"].ToString());

                            if (_getQualification.Count() > 0)
                                _getQualification.FirstOrDefault()["ScoreEmployeeID"] = Items["Proficiency"].ToString();
                        }
                    }
                    #endregion

                    // Serialised only inside the employee branch, so an unknown or inactive
                    // employee leaves data unset.
                    result.data = JSONHelper.objectToJson(output);
                }
            }
            catch (Exception ex)
            {
                message.type = MessageType.Error;
                // Reports the deepest message up to two levels down: for an exception that wraps a
                // second one wrapping a third, the third's message is used, and deeper nesting is
                // not followed. The other catch blocks in this class use the same expression.
                message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));

                result.success = false;
                result.message = message;
            }
            return result;
        }

        /// <summary>
        /// Returns one entry per calendar year in a window that ends with the current year. Each
        /// entry holds the Score of the first perspective 2 review row that is active on that
        /// year's comparison key.
        /// </summary>
        public SolreraResult GetKPIReview(string EmployeeID)
        {
            #region "Variabel"

            SolreraResult result = new SolreraResult();
            SolreraMessage message = new SolreraMessage();
            List<WhereClause> WhClause = new List<WhereClause>();
            List<Dictionary<string, object>> output = new List<Dictionary<string, object>>();
            result.success = true;
            string _today = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

            #endregion

            try
            {
                WhClause.Clear();
                WhClause.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = EmployeeID });
                // Loads all review rows for the employee with no date filter, because the year
                // loop picks its own row for each year.
                var ListKPI = db.GetData("PHRTL0001", WhClause);

                if (ListKPI.Count() > 0)
                {
                    #region "Parameter TLERYEAR_KPI"

                    // Stays 0 when the TLERYEAR_KPI parameter is missing or its Value1 is not an
                    // integer; the window calculation below shows what 0 leads to.
                    int _previousYear = 0;

                    WhClause.Clear();
                    WhClause.Add(new WhereClause() { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "TLERYEAR_KPI" });
                    WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                    WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

                    var ParamKPI = db.GetData("PCMEPGENPARAM", WhClause);

                    if (ParamKPI.Count() > 0)
                    {
                        var _item = ParamKPI.FirstOrDefault();

                        // A failed parse also writes 0 into _previousYear.
                        int.TryParse(_item["Value1"].ToString(), out _previousYear);
                    }
                    #endregion

                    #region "Get History Years"

                    // The window starts at the current year minus (N - 1). With N = 3 and current
                    // year Y, the loop covers Y-2, Y-1 and Y, so at most three entries. With N = 0
                    // the start falls in the next year, the loop never runs and the output is
                    // empty. A negative N pushes the start further ahead, with the same result.
                    DateTime _MinYear = DateTime.Now.AddYears((_previousYear * -1) + 1);
                    int _currenYear = DateTime.Now.Year;

                    int _minYears = _MinYear.Year;

                    while (_minYears <= _currenYear)
                    {
                        // The comparison key is the year followed by 1231. StartDate and EndDate
                        // are compared to it as strings, so a row counts for a year when its range
                        // includes that key, both ends inclusive.
                        var _YData = _minYears.ToString() + "1231";

                        // Only perspective 2 rows count. When several match a year, the first in
                        // query order is used, and a year with none is left out rather than
                        // reported as zero.
                        var scoreKPI = ListKPI.Where(a=> a["StartDate"].ToString().CompareTo(_YData) <= 0 && a["EndDate"].ToString().CompareTo(_YData) >= 0 && a["Perspective"].ToString() == "2");

                        if (scoreKPI != null)
                        {
                            var _item = scoreKPI.FirstOrDefault();

                            if (_item != null)
                            {
                                var year = new Dictionary<string, object>();
                                year.Add("Year", _minYears.ToString());
                                year.Add("Score", _item["Score"].ToString());

                                output.Add(year);
                            }
                        }

                        _minYears += 1;
                    }
                    #endregion

                }
            }
            catch (Exception ex)
            {
                message.type = MessageType.Error;
                message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));

                result.success = false;
                result.message = message;
            }

            // This is set after the try/catch, so a failure still returns the entries gathered
            // before the exception, together with success false. An employee without review rows
            // gets an empty list.
            result.data = JSONHelper.objectToJson(output);

            return result;
        }

        /// <summary>
        /// Returns the first PHROM0046 row whose ObjectID equals the employee's current Job,
        /// serialised as a whole record. There is no fallback to Position and no date filter on
        /// PHROM0046, so an empty Job looks up rows with an empty ObjectID.
        /// </summary>
        public SolreraResult GetJobResponsibilities(String EmployeeID)
        {
            #region "Variabel"

            SolreraResult result = new SolreraResult();
            SolreraMessage message = new SolreraMessage();
            List<WhereClause> WhClause = new List<WhereClause>();
            result.success = true;
            string _today = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

            #endregion

            try
            {
                WhClause.Clear();
                WhClause.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = EmployeeID });
                WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

                var ListEmployee = db.GetData("PHRPA0002", WhClause);

                if (ListEmployee.Count() > 0)
                {
                    var EmployeeRecord = ListEmployee.FirstOrDefault();
                    var _currJob = EmployeeRecord["Job"].ToString();
                    
                    WhClause.Clear();
                    WhClause.Add(new WhereClause() { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = _currJob });
                    
                    // Only ObjectID is filtered here; any other column of PHROM0046 is returned as
                    // stored.
                    var ListDutyResp = db.GetData("PHROM0046", WhClause);

                    if (ListDutyResp.Count() > 0)
                    {
                        // When nothing matches, data stays unset and success stays true.
                        result.data = JSONHelper.objectToJson(ListDutyResp.FirstOrDefault());
                    }                    
                }
            }
            catch (Exception ex)
            {
                message.type = MessageType.Error;
                message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));

                result.success = false;
                result.message = message;
            }

            return result;
        }

        /// <summary>
        /// For each year in the TLERYEAR_SALCOM window, returns the Amount of the first
        /// pay-structure row that is active on that year's key and whose wage type appears in the
        /// PTLERWTSALCOM parameter. If the wage-type parameter is missing, or the employee has none
        /// of the listed wage types, data stays unset and success stays true.
        /// </summary>
        public SolreraResult GetSalaryReview(string EmployeeID)
        {
            #region "Variabel"

            SolreraResult result = new SolreraResult();
            SolreraMessage message = new SolreraMessage();
            List<WhereClause> WhClause = new List<WhereClause>();
            List<Dictionary<string, object>> output = new List<Dictionary<string, object>>();
            result.success = true;
            string _today = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

            #endregion

            try
            {
                #region "Get Parameter"

                WhClause.Clear();
                WhClause.Add(new WhereClause() { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "PTLERWTSALCOM" });
                WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

                // The first current parameter row supplies the wage-type list.
                var ParamSalCom = db.GetData("PCMEPGENPARAM", WhClause);

                #endregion

                #region "Get Parameter Value"

                if (ParamSalCom.Count() > 0)
                {
                    RowFilter WageTypeFilter = new RowFilter();
                    string _ValueParam = ParamSalCom.FirstOrDefault()["Value1"].ToString();
                    // Value1 is split on commas without trimming, so each part must equal a
                    // WageType exactly. With "A,B" both parts can match; with "A, B" the second
                    // part is " B".
                    WageTypeFilter.ListParamStatus = (_ValueParam.Split(',')).ToList();
                    #endregion

                    #region "Get Employee Payroll Data"

                    WhClause.Clear();
                    WhClause.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = EmployeeID });

                    // Loads all pay rows for the employee regardless of date; the year loop
                    // selects one per year.
                    var ListEmpPayStructure = db.GetData("PHRPA0004", WhClause);
                    // Where is lazy, so this filter runs again each time ListEmpPayStructure is
                    // enumerated, including the Count below and every per-year query.
                    ListEmpPayStructure = ListEmpPayStructure.Where(WageTypeFilter.GetDataByParam);

                    #endregion

                    if (ListEmpPayStructure.Count() > 0)
                    {
                        #region "Get Parameter total year salary comparison"

                        // Stays 0 when the parameter is absent or unparsable. As in GetKPIReview,
                        // that makes the window empty, and the result is an empty list.
                        int _SalaryComparison = 0;

                        WhClause.Clear();
                        WhClause.Add(new WhereClause() { FieldName = "Parameter", Operator = WhereClauseOperator.Equal, TargetValue = "TLERYEAR_SALCOM" });
                        WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                        WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

                        var ParamYearSalaryComparison = db.GetData("PCMEPGENPARAM", WhClause);

                        if (ParamYearSalaryComparison.Count() > 0)
                        {
                            var _item = ParamYearSalaryComparison.FirstOrDefault();

                            int.TryParse(_item["Value1"].ToString(), out _SalaryComparison);
                        }
                        #endregion

                        #region "Get History Years"

                        // Same window rule as GetKPIReview: N years ending with the current one.
                        DateTime _MinYear = DateTime.Now.AddYears((_SalaryComparison * -1) + 1);
                        int _currenYear = DateTime.Now.Year;

                        int _minYears = _MinYear.Year;

                        #region "Get Encrypt Parameter"

                        WhClause.Clear();
                        WhClause.Add(new WhereClause() { FieldName = "PayrollParameter", Operator = WhereClauseOperator.Equal, TargetValue = "ENCRYPTPAYROLL" });
                        WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                        WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

                        var ListPayParam = db.GetData("PHRPYCU0307", WhClause);

                        // Null when no current ENCRYPTPAYROLL row exists; amounts are then
                        // returned as stored.
                        var _EncryptPayParam = ListPayParam.FirstOrDefault()?["Value"].ToString();

                        #endregion

                        while (_minYears <= _currenYear)
                        {
                            var _YData = _minYears.ToString() + "1231";

                            // The first active row for each year wins; a year without a matching
                            // row is skipped.
                            var _PayData = ListEmpPayStructure.Where(a => a["EndDate"].ToString().CompareTo(_YData) >= 0 && a["StartDate"].ToString().CompareTo(_YData) <= 0);

                            if (_PayData != null)
                            {
                                var item = _PayData.FirstOrDefault();

                                if (item != null)
                                {
                                    // Only the exact value "1" sends the stored amount through
                                    // SQLUtil.SDE with the literal second argument. Any other
                                    // value, including null, returns the stored text unchanged.
                                    var _value = _EncryptPayParam == "1" ? SQLUtil.SDE(item["Amount"].ToString(), "PAYROLL_ENCRYPTION_KEY_PLACEHOLDER") : item["Amount"].ToString();

                                    var year = new Dictionary<string, object>();
                                    year.Add("Year", _minYears.ToString());
                                    year.Add("Amount", _value);

                                    output.Add(year);
                                }
                            }

                            _minYears += 1;
                        }

                        // Serialised only when at least one listed wage type exists for the
                        // employee, even if no year in the window matched.
                        result.data = JSONHelper.objectToJson(output);
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                message.type = MessageType.Error;
                message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));

                result.success = false;
                result.message = message;
            }

            return result;
        }

        /// <summary>
        /// Builds four dimension rows from the employee's PHRTL0001 rows active today: the scores
        /// of perspectives 1, 2 and 3 plus a fixed 100. Returns the list directly and reports
        /// status through Message, which is set to Success first, so callers read Message.type to
        /// judge the outcome. Message must be non-null, because it is written before the try.
        /// </summary>
        public List<Dictionary<string, object>> GetDashboardReviewDetail(string EmployeeID, ref SolreraMessage Message)
        {
            #region "Variabel"

            List<Dictionary<string, object>> output = new List<Dictionary<string, object>>();
            List<WhereClause> WhClause = new List<WhereClause>();
            Message.type = MessageType.Success;
            string _today = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

            #endregion

            try
            {
                #region "Dashboard Performance"

                WhClause.Clear();
                WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });
                WhClause.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = EmployeeID });

                // The date filter uses today, so only the review period current at call time
                // contributes.
                var ListEmpReview = db.GetData("PHRTL0001", WhClause);

                // With no current review rows the result is an empty list, not four rows of zero.
                if (ListEmpReview.Count() > 0)
                {
                    #region "Variables"

                    decimal _PerformanceScore = 0;
                    decimal _RespScore = 0;
                    // Fixed at 100 rather than read from data; it always goes into the first
                    // output row.
                    decimal _QualScore = 100;
                    decimal _CompScore = 0;

                    #endregion

                    #region "L & D (Responsibility Score)"

                    // Each perspective takes its first row. A missing perspective, or a score that
                    // does not parse, leaves that value at 0, because TryParse writes 0 on
                    // failure.
                    var _PerfromanceListFilter = ListEmpReview.Where(a => a["Perspective"].ToString() == "1");

                    if (_PerfromanceListFilter.Count() > 0)
                        decimal.TryParse(_PerfromanceListFilter.FirstOrDefault()["Score"].ToString(), out _PerformanceScore);

                    var _PerfromanceProcessListFilter = ListEmpReview.Where(a => a["Perspective"].ToString() == "2");

                    if (_PerfromanceProcessListFilter.Count() > 0)
                        decimal.TryParse(_PerfromanceProcessListFilter.FirstOrDefault()["Score"].ToString(), out _RespScore);

                    var _GrowthListFilter = ListEmpReview.Where(a => a["Perspective"].ToString() == "3");

                    if (_GrowthListFilter.Count() > 0)
                        decimal.TryParse(_GrowthListFilter.FirstOrDefault()["Score"].ToString(), out _CompScore);

                    #endregion

                    var dimensions = new string[] { "Responsibilities", "Qualification", "Performance(KPI)", "Compensation" };
                    // Paired with dimensions by index: Responsibilities gets the fixed 100,
                    // Qualification the perspective 1 score, Performance(KPI) the perspective 2
                    // score and Compensation the perspective 3 score. Reordering either array
                    // changes which score each dimension shows, and GetEmployeeReviewSummary
                    // switches on these exact names.
                    var scores = new decimal[] { _QualScore, _PerformanceScore, _RespScore, _CompScore };


                    for (int i = 0; i < dimensions.Length; i++)
                    {
                        var data = new Dictionary<string, object>();
                        data["Dimension"] = dimensions[i];
                        data["Score"] = scores[i];
                        // Notes is always empty here; GetEmployeeReviewSummary copies it through
                        // unchanged.
                        data["Notes"] = "";

                        output.Add(data);
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                Message.type = MessageType.Error;
                Message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));
            }

            return output;
        }

        /// <summary>
        /// Wraps GetDashboardReviewDetail in a SolreraResult. Data is assigned before the message
        /// is checked, so a failed result can still carry a partial or empty list.
        /// </summary>
        public SolreraResult GetDashboardReview(string EmployeeID)
        {
            #region "Variabel"

            SolreraResult result = new SolreraResult();
            SolreraMessage message = new SolreraMessage();
            result.success = true;

            #endregion

            try
            {

                // The detail method sets message to Success before its work, so any other type
                // here means it caught an error.
                result.data = JSONHelper.objectToJson(GetDashboardReviewDetail(EmployeeID, ref message));

                if (message.type != MessageType.Success)
                {
                    result.success = false;
                    result.message = message;
                }
            }
            catch (Exception ex)
            {
                message.type = MessageType.Error;
                message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));

                result.success = false;
                result.message = message;
            }

            return result;
        }

        /// <summary>
        /// Adds a Category and a TalentAction to each dashboard row. It looks in the index
        /// dimension code mapped from the row's Dimension name and picks the index row whose
        /// inclusive ScoreFrom..ScoreTo range contains the row's score.
        /// </summary>
        public SolreraResult GetEmployeeReviewSummary(string EmployeeID)
        {
            #region "Variabel"

            SolreraResult result = new SolreraResult();
            SolreraMessage message = new SolreraMessage();
            List<WhereClause> WhClause = new List<WhereClause>();
            List<Dictionary<string, object>> output = new List<Dictionary<string, object>>();
            result.success = true;

            #endregion

            try
            {
                // Returns early on a detail error, so no index lookup happens and data stays
                // unset.
                var dashboard = GetDashboardReviewDetail(EmployeeID, ref message);

                if (message.type != MessageType.Success)
                {
                    result.success = false;
                    result.message = message;
                    return result;
                }
                if (dashboard.Count() > 0)
                {
                    #region "Get Index Analys"

                    // Cleared with no conditions added, so every PHRTLIDXANALYS row is loaded,
                    // with no date or dimension filter.
                    WhClause.Clear();

                    var ListIndex = db.GetData("PHRTLIDXANALYS", WhClause);

                    // With no index rows at all, data stays unset even though the dashboard had
                    // rows.
                    if (ListIndex.Count() > 0)
                    {
                        foreach (var _item in dashboard)
                        {
                            var data = new Dictionary<string, object>();
                            data["Dimension"] = _item["Dimension"].ToString();
                            data["Notes"] = _item["Notes"].ToString();

                            #region "Calculate Category Index by Score"

                            decimal _scoreDashboard = new decimal();
                            // The score is already a decimal; the round trip through its string
                            // keeps the value, and only an unparsable value would become 0.
                            decimal.TryParse(_item["Score"].ToString(), out _scoreDashboard);

                            data["Score"] = _scoreDashboard;

                            // Maps dashboard names to index dimension codes: Responsibilities to
                            // 4, Qualification to 1, Performance(KPI) to 2 and Compensation to 3.
                            // A name not listed leaves the row without Category and TalentAction.
                            switch (_item["Dimension"].ToString())
                            {
                                case "Responsibilities":
                                    #region "Compensation"

                                    var _CompensationIndex = ListIndex.Where(a => a["Dimension"].ToString() == "4");
                                    
                                    if (_CompensationIndex.Count() > 0)
                                    {
                                        // Both ends are inclusive and the first match wins, so
                                        // with ranges 0-50 and 50-100 a score of 50 takes
                                        // whichever comes first in query order. Convert.ToDecimal
                                        // throws on a non-numeric bound, which fails the whole
                                        // call through the catch. Example: the fixed
                                        // Responsibilities score of 100 picks the dimension 4 row
                                        // whose range covers 100.
                                        var _itemCompensation = _CompensationIndex.Where(a => (Convert.ToDecimal(a["ScoreFrom"].ToString())) <= _scoreDashboard && (Convert.ToDecimal(a["ScoreTo"].ToString())) >= _scoreDashboard).FirstOrDefault();

                                        // A score outside every range leaves Category and
                                        // TalentAction absent from this row, not set to empty.
                                        if (_itemCompensation != null)
                                        {
                                            data["Category"] = _itemCompensation["IndexCode"].ToString();
                                            data["TalentAction"] = _itemCompensation["TalentAction"].ToString();
                                        }
                                    }
                                    #endregion
                                    break;
                                case "Qualification":
                                    #region "Responsibility"

                                    var _ResponsibilityIndex = ListIndex.Where(a => a["Dimension"].ToString() == "1");

                                    if (_ResponsibilityIndex.Count() > 0)
                                    {
                                        var _itemResponsibility = _ResponsibilityIndex.Where(a => (Convert.ToDecimal(a["ScoreFrom"].ToString())) <= _scoreDashboard && (Convert.ToDecimal(a["ScoreTo"].ToString())) >= _scoreDashboard).FirstOrDefault();

                                        if (_itemResponsibility != null)
                                        {
                                            data["Category"] = _itemResponsibility["IndexCode"].ToString();
                                            data["TalentAction"] = _itemResponsibility["TalentAction"].ToString();
                                        }
                                    }
                                    #endregion 

                                    break;
                                case "Performance(KPI)":
                                    #region "Kinerja"

                                    var _KinerjaIndex = ListIndex.Where(a => a["Dimension"].ToString() == "2");

                                    if (_KinerjaIndex.Count() > 0)
                                    {
                                        var _itemKinerja = _KinerjaIndex.Where(a => (Convert.ToDecimal(a["ScoreFrom"].ToString())) <= _scoreDashboard && (Convert.ToDecimal(a["ScoreTo"].ToString())) >= _scoreDashboard).FirstOrDefault();

                                        if (_itemKinerja != null)
                                        {
                                            data["Category"] = _itemKinerja["IndexCode"].ToString();
                                            data["TalentAction"] = _itemKinerja["TalentAction"].ToString();
                                        }
                                    }
                                    #endregion
                                    break;
                                case "Compensation":
                                    #region "L & D (Responsibility Score)"

                                    var _GrowthIndex = ListIndex.Where(a => a["Dimension"].ToString() == "3");

                                    if (_GrowthIndex.Count() > 0)
                                    {
                                        var _itemGrowth= _GrowthIndex.Where(a => (Convert.ToDecimal(a["ScoreFrom"].ToString())) <= _scoreDashboard && (Convert.ToDecimal(a["ScoreTo"].ToString())) >= _scoreDashboard).FirstOrDefault();

                                        if (_itemGrowth != null)
                                        {
                                            data["Category"] = _itemGrowth["IndexCode"].ToString();
                                            data["TalentAction"] = _itemGrowth["TalentAction"].ToString();
                                        }
                                    }
                                    #endregion
                                    break;
                            }
                            #endregion

                            // Rows keep the dashboard order, with or without a category.
                            output.Add(data);
                        }

                        result.data = JSONHelper.objectToJson(output);
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                message.type = MessageType.Error;
                message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));

                result.success = false;
                result.message = message;
            }

            return result;
        }

        /// <summary>
        /// Writes each input row to PHRPA9045 through InsertData with ActionSave.Update, making one
        /// SaveTableData call per row.
        /// </summary>
        public SolreraResult SaveEmployeeReview(List<Dictionary<string, object>> Data, string Token)
        {
            #region "Variabel"

            SolreraResult result = new SolreraResult();
            SolreraMessage message = new SolreraMessage();
            result.success = true;
            string ProdID = "PHRPA9045";

            #endregion Variabel

            try
            {
                #region "Check Structure Table"

                var EmpReviewDefaultData = new Dictionary<string, object>();
                // Builds a template of the table's columns: string columns default to "" and
                // Int16/Int32/Int64 columns to 0. Columns of any other data type stay out of the
                // template, so they are never written, even when an input row supplies them.
                var EmpReviewRecordStructureData = db.GetTableStructure(ProdID).ToList();

                foreach (TableStructure tabstrEmp in EmpReviewRecordStructureData)
                {
                    if (tabstrEmp.FieldDataType == DataType.DBString)
                        EmpReviewDefaultData[tabstrEmp.FieldName] = "";
                    if (tabstrEmp.FieldDataType == DataType.Int16 || tabstrEmp.FieldDataType == DataType.Int32 || tabstrEmp.FieldDataType == DataType.Int64)
                        EmpReviewDefaultData[tabstrEmp.FieldName] = 0;
                }
                #endregion

                #region "Save Employee Assesment"

                foreach (var _itemDashboardReview in Data)
                {
                    var RecordData = new List<Dictionary<string, object>>();
                    var EmpReviewRecordData = new Dictionary<string, object>();
 
                    // Only template columns are copied. Input keys that are not table columns are
                    // dropped, and columns the input lacks get the template default.
                    foreach (KeyValuePair<string, object> toCopy in EmpReviewDefaultData)
                    {
                        if (_itemDashboardReview.ContainsKey(toCopy.Key))
                            EmpReviewRecordData[toCopy.Key] = (_itemDashboardReview[toCopy.Key]);
                        else
                            EmpReviewRecordData[toCopy.Key] = (toCopy.Value);
                    }

                    RecordData.Add(EmpReviewRecordData);

                    // The same message object is passed on every iteration and is assigned to
                    // result.message on failure, so the returned message holds whatever the last
                    // save wrote into it. A failure does not stop the remaining rows from being
                    // saved.
                    InsertData.Instance.SaveTableData(ProdID, RecordData, ActionSave.Update, Token, ref message);

                    // Information counts as a successful save, as Success does.
                    if (message.type != MessageType.Success && message.type != MessageType.Information)
                    {
                        result.success = false;
                        result.message = message;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                message.type = MessageType.Error;
                message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));

                result.success = false;
                result.message = message;
            }

            return result;
        }

        /// <summary>
        /// Returns the salary band (maximum, middle and minimum) from PHROM0014, together with the
        /// description from PHROM0001, for the employee's current job, or for the position when the
        /// job is empty.
        /// </summary>
        public SolreraResult GetCompensation(string EmployeeID)
        {
            #region "Variabel"

            SolreraResult result = new SolreraResult();
            SolreraMessage message = new SolreraMessage();
            List<WhereClause> WhClause = new List<WhereClause>();
            result.success = true;
            message.type = MessageType.Success;
            string _today = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

            #endregion

            try
            {
                #region "Get Employee"

                WhClause.Clear();
                WhClause.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = EmployeeID });
                WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

                var ListEmployee = db.GetData("PHRPA0002", WhClause);

                if (ListEmployee.Count() > 0)
                {
                    var EmployeeRecord = ListEmployee.FirstOrDefault();

                    var _jobID = EmployeeRecord["Job"].ToString();
                    var _objectClass = "J";

                    // Same Job-then-Position fallback as GetQualificationReview; the chosen class,
                    // J or P, is also returned as Class.
                    if (string.IsNullOrEmpty(_jobID))
                    {
                        _jobID = EmployeeRecord["Position"].ToString();
                        _objectClass = "P";
                    }
                    #endregion

                    #region "Get Job Information"

                    WhClause.Clear();
                    WhClause.Add(new WhereClause() { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = _jobID });
                    WhClause.Add(new WhereClause() { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = _objectClass });
                    WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                    WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

                    // The first current row for the job or position supplies the band; the others
                    // are ignored.
                    var ListEmpStructData = db.GetData("PHROM0014", WhClause);
                    #endregion

                    if (ListEmpStructData.Count() > 0)
                    {
                        var _itemJobEvaluasi = ListEmpStructData.FirstOrDefault();

                        decimal _MaxSalary = new decimal();
                        decimal _MidSalary = new decimal();
                        decimal _MinSalary = new decimal();

                        // Each bound that is missing or not a number becomes 0 instead of failing
                        // the call.
                        decimal.TryParse(_itemJobEvaluasi["MaximumSalary"].ToString(), out _MaxSalary);
                        decimal.TryParse(_itemJobEvaluasi["MiddleSalary"].ToString(), out _MidSalary);
                        decimal.TryParse(_itemJobEvaluasi["MinimumSalary"].ToString(), out _MinSalary);

                        #region "Get Job Name"

                        WhClause.Clear();
                        WhClause.Add(new WhereClause() { FieldName = "ObjectID", Operator = WhereClauseOperator.Equal, TargetValue = _jobID });
                        WhClause.Add(new WhereClause() { FieldName = "ObjectClass", Operator = WhereClauseOperator.Equal, TargetValue = _objectClass });
                        WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
                        WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

                        var ListJobName = db.GetData("PHROM0001", WhClause);

                        #endregion

                        var data = new Dictionary<string, object>();
                        // A matching PHROM0001 row is required: otherwise FirstOrDefault yields
                        // null, the indexer throws, and the catch returns success false with the
                        // exception text.
                        data["Job"] = (ListJobName.FirstOrDefault()["ObjectDescription"]);
                        data["Class"] = _objectClass;
                        data["MaxSalary"] = _MaxSalary;
                        data["MidSalary"] = _MidSalary;
                        data["MinSalary"] = _MinSalary;

                        // Data is a single object, not a list, and it stays unset when the
                        // employee or the salary band row is not found.
                        result.data = JSONHelper.objectToJson(data);
                    }
                }
            }
            catch (Exception ex)
            {
                message.type = MessageType.Error;
                message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));

                result.success = false;
                result.message = message;
            }

            return result;
        }

        /// <summary>
        /// Renders the matrix for the given type and as-of date as an HTML table with one cell per
        /// mapping row. Each cell shows the quadrant code, name, description and colour, and the
        /// number of filtered employees whose scores fall in it. The HTML string is returned
        /// serialised as JSON in data.
        /// </summary>
        public SolreraResult MatrixNB(Dictionary<string, object> ParamMatrix,Dictionary<string, object> ParamEmployee)
        {
            #region "Variabel"

            SolreraResult Result = new SolreraResult();
            SolreraMessage Message = new SolreraMessage();
            List<WhereClause> WhClause = new List<WhereClause>();
            Result.success = true;
            Message.type = MessageType.Success;

            // Every key read here must be present in ParamMatrix or ParamEmployee. These reads sit
            // before the try, so a missing key or a null value throws to the caller instead of
            // producing an error result.
            var _MatrixType = ParamMatrix["MatrixAnalysisType"].ToString();
            var _AsOfDate = ParamMatrix["Date"].ToString();
            var _CompanyID = ParamEmployee["CompanyID"].ToString();
            var _EmployeeArea = ParamEmployee["EmployeeArea"].ToString();
            var _EmpIDFrom = ParamEmployee["EmployeeIDFrom"].ToString();
            var _EmpIDTo = ParamEmployee["EmployeeIDTo"].ToString();
            var _EmployeeOffice = ParamEmployee["EmployeeOffice"].ToString();
            var _Organization = ParamEmployee["Organization"].ToString();
            var _PayClass = ParamEmployee["PayClass"].ToString();
            var _PayGradeTo = ParamEmployee["PayGradeTo"].ToString();
            var _PayGradeFrom = ParamEmployee["PayGradeFrom"].ToString();

            #endregion

            try
            {
                #region "Get Matrix Analisis Type"

                WhClause.Clear();
                // These filters use the caller's as-of date, not today.
                WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _AsOfDate });
                WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _AsOfDate });
                WhClause.Add(new WhereClause() { FieldName = "MatrixAnalysisType", Operator = WhereClauseOperator.Equal, TargetValue = _MatrixType  });

                var ListMatrix = db.GetData("PHRTLMATRIXANALYSTYP", WhClause);
                #endregion

                if (ListMatrix.Count() > 0)
                {
                    var ItemMatrix = ListMatrix.FirstOrDefault();

                    var _html = new StringBuilder();

                    // The markup is plain string concatenation; values from the mapping rows are
                    // inserted without encoding.
                    _html.Append("<html> <head> <title></title> </head> <body> <p>&nbsp;</p>");
                    _html.Append("<table class=table-nb align=center border=1 cellpadding=1 cellspacing=1> <tbody>");

                    WhClause.Clear();
                    WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _AsOfDate });
                    WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _AsOfDate });
                    WhClause.Add(new WhereClause() { FieldName = "MatrixAnalysisType", Operator = WhereClauseOperator.Equal, TargetValue = _MatrixType });

                    var ListMapping = db.GetData("PHRTLMATRIXANALYS", WhClause);

                    if (ListMapping.Count() > 0)
                    {
                        var CurrentRow = 0;

                        // GetEmployeeList has no try/catch of its own, so a database error there
                        // reaches this method's catch.
                        List<string> EmployeeData = GetEmployeeList(_CompanyID, _EmployeeArea, _EmpIDFrom, _EmpIDTo, _EmployeeOffice, _Organization, _PayClass, _PayGradeTo, _PayGradeFrom,ref Message);

                        if (Message.type != MessageType.Success)
                        {
                            Result.success = false;
                            Result.message = Message;
                            return Result;
                        }

                        // Passes the first matrix-type row, which supplies the axis definitions,
                        // and every mapping row as the cells; only MatrixAnalysisType and the
                        // dates filter the mapping rows.
                        var ListEmployeeMatrix = GetEmployeeQuadrant(_AsOfDate, ListMatrix.FirstOrDefault(), ListMapping.ToList(), EmployeeData, ref Message);

                        if (Message.type != MessageType.Success)
                        {
                            Result.success = false;
                            Result.message = Message;
                            return Result;
                        }

                        var _RowCount = ListMapping.Select(a => a["Row"].ToString());
                        var _ColoumnCount = ListMapping.Select(a => a["Coloumn"].ToString());

                        // The grid size is the largest Row and Coloumn value. Convert.ToInt32
                        // throws on a non-numeric value, which fails the call. Example: rows 1 to
                        // 3 and columns 1 to 3 give a 3 by 3 table.
                        var RowMax = _RowCount.Max(a => Convert.ToInt32((a)));
                        var ColoumnMax = _ColoumnCount.Max(a => Convert.ToInt32((a)));

                        // Rows are emitted from RowMax down to 1, so the highest row number
                        // appears at the top. In a 3 by 3 grid the first tr holds row 3, columns 1
                        // to 3, and the last holds row 1.
                        CurrentRow = RowMax;

                        for (int AddRow = 1; AddRow <= RowMax; AddRow++)
                        {

                            _html.Append(" <tr> ");

                            int CurrentColumn = 1;

                            for (int AddCol = 1; AddCol <= ColoumnMax; AddCol++)
                            {
                                var ListMappingFilter = ListMapping.Where(a => a["Row"].ToString() == CurrentRow.ToString() && a["Coloumn"].ToString() == CurrentColumn.ToString());

                                // A position with no mapping row emits no td at all, so that table
                                // row comes out shorter rather than holding a blank cell.
                                if (ListMappingFilter.Count() > 0)
                                {
                                    var _item = ListMappingFilter.FirstOrDefault();

                                    var _Quadt = _item["Quadrant"].ToString();
                                    var _QuadtDesc = _item["QuadrantDescription"].ToString();
                                    var _QuadtName = _item["QuadrantName"].ToString();
                                    var _color = _item["Color"].ToString();

                                    // The id joins the row and column digits: row 3, column 1
                                    // gives 31, which becomes the hidden input id td31.
                                    var _tableID = (CurrentRow.ToString()) + (CurrentColumn.ToString());
                                    decimal _TotalEmployeeQuadt = new decimal();

                                    if (ListEmployeeMatrix.Count() > 0)
                                    {
                                        // Counts employees whose computed Quadrant equals this
                                        // cell's Quadrant; when several cells share a quadrant
                                        // code, each of them shows the same total.
                                        var ListEmployeeMatrixFilter = ListEmployeeMatrix.Where(a => a["Quadrant"].ToString() == _Quadt);

                                        if (ListEmployeeMatrixFilter.Count() > 0)
                                            _TotalEmployeeQuadt = ListEmployeeMatrixFilter.Count();
                                    }

                                    // Color is written right after #, so the stored value is used
                                    // without a leading hash.
                                    _html.Append(string.Format("<td class=td-c width=240 style=\"background-color:#{0}\" >", _color));
                                    _html.Append(string.Format("<input type=\"hidden\" id=\"td{0}\" value=\"{1}\" />", _tableID, _Quadt));
                                    _html.Append(string.Format(" {0}<br><b>{1}</b><br><i>{2}</i> ",_Quadt, _QuadtName, _QuadtDesc));
                                    _html.Append(string.Format(" <br>Total Employee : {0} ", _TotalEmployeeQuadt));
                                    _html.Append(" <p> ");
                                    // The button passes the hidden input's id and the total to a
                                    // page function named myFunction.
                                    _html.Append(string.Format("<input type=button value=Detail Employee style = text-align: center;  onclick=\"myFunction(td{0},{1})\" />", _tableID, _TotalEmployeeQuadt));
                                    _html.Append(" </p> ");
                                    _html.Append(" </td> ");
                                }
                                
                                CurrentColumn += 1;
                            }
                            _html.Append(" </tr> ");

                            CurrentRow -= 1;
                        }
                        _html.Append("</tbody> </table>  <p>&nbsp;</p> </body> </html>");

                        // When the matrix type or its mapping rows are not found for the as-of
                        // date, data stays unset and success stays true.
                        Result.data = JSONHelper.objectToJson(_html.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Message.type = MessageType.Error;
                Message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));

                Result.success = false;
                Result.message = Message;
            }

            return Result;
        }

        /// <summary>
        /// Returns the sorted, distinct IDs of employees who have a PHRPA0002 row and a PHRPA0003
        /// row both active today and who pass every non-empty filter. Empty filter values are
        /// skipped, so with all filters empty every employee with both current rows is selected.
        /// </summary>
        public List<string> GetEmployeeList(string CompanyID, string EmployeeArea, string EmployeeIDFrom, string EmployeeIDTo, string EmployeeOffice , string Organization, string PayClass, string PayGradeTo,  string PayGradeFrom, ref SolreraMessage Message)
        {
            #region "Variabel"

            var EmpFilter = new RowFilter();
            EmpFilter.CompanyID = CompanyID;
            EmpFilter.EmployeeArea = EmployeeArea;
            EmpFilter.EmployeeIDFrom = EmployeeIDFrom;
            EmpFilter.EmployeeIDTo = EmployeeIDTo;
            EmpFilter.EmployeeOffice = EmployeeOffice;
            EmpFilter.Organization = Organization;
            EmpFilter.PayClass = PayClass;
            EmpFilter.PayGradeTo = PayGradeTo;
            EmpFilter.PayGradeFrom = PayGradeFrom;

            List<WhereClause> WhClause = new List<WhereClause>();
            string _today = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

            var EmpIDData = new List<string>();
            #endregion

            #region "Get Employee Organizational"

            WhClause.Clear();
            WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
            WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });

            // All current rows are loaded and filtered in memory; each Where is lazy and runs only
            // when the join below enumerates it.
            var ListPA2 = db.GetData("PHRPA0002", WhClause);

            if(!string.IsNullOrEmpty(EmpFilter.CompanyID))
                ListPA2 = ListPA2.Where(EmpFilter.GetDataByCompany);
            if(!string.IsNullOrEmpty(EmpFilter.EmployeeArea))
                ListPA2 = ListPA2.Where(EmpFilter.GetDataByArea);
            if(!string.IsNullOrEmpty(EmpFilter.EmployeeOffice))
                ListPA2 = ListPA2.Where(EmpFilter.GetDataByOffice);
            if(!string.IsNullOrEmpty(EmpFilter.Organization))
                ListPA2 = ListPA2.Where(EmpFilter.GetDataByOrg);
            // Either end on its own is enough to apply the ID filter; RowFilter then treats that
            // end as both bounds.
            if(!string.IsNullOrEmpty(EmpFilter.EmployeeIDFrom) || !string.IsNullOrEmpty(EmpFilter.EmployeeIDTo))
                ListPA2 = ListPA2.Where(EmpFilter.GetDataByEmployeeID);
            #endregion

            #region "Get Employee payroll"

            WhClause.Clear();
            WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _today });
            WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _today });
            
            var ListPA3 = db.GetData("PHRPA0003", WhClause);

            if(!string.IsNullOrEmpty(EmpFilter.PayClass))
                ListPA3 = ListPA3.Where(EmpFilter.GetDataByPayClass);

            // Both grade ends give an inclusive string range, a single end gives an exact match on
            // that grade, and neither leaves grades unfiltered.
            if (!string.IsNullOrEmpty(EmpFilter.PayGradeTo) && !string.IsNullOrEmpty(EmpFilter.PayGradeFrom))
                ListPA3 = ListPA3.Where(EmpFilter.GetDataByPayGrade);
            else if (!string.IsNullOrEmpty(EmpFilter.PayGradeFrom) && string.IsNullOrEmpty(EmpFilter.PayGradeTo))
                ListPA3 = ListPA3.Where(EmpFilter.GetDataByPayGradeFrom);
            else if (string.IsNullOrEmpty(EmpFilter.PayGradeFrom) && !string.IsNullOrEmpty(EmpFilter.PayGradeTo))
                ListPA3 = ListPA3.Where(EmpFilter.GetDataByPayGradeTo);
            #endregion
            // The inner join on EmployeeID keeps only employees present in both filtered sets;
            // duplicates caused by several rows per employee are removed before sorting.
            EmpIDData = (from a in ListPA2
                                                 join b in ListPA3 on a["EmployeeID"].ToString() equals b["EmployeeID"].ToString()
                                                 select a["EmployeeID"].ToString()).Distinct().OrderBy(a => a).ToList();
            return EmpIDData;
        }

        /// <summary>
        /// For each employee ID, reads the KPI rows active on Date and takes the first score for
        /// the X-axis perspective and for the Y-axis perspective named in MatrixParam, then asks
        /// GetEmployeeScore for the cell. Returns one dictionary per placed employee, in
        /// EmployeeData order.
        /// </summary>
        public List<Dictionary<string, object>> GetEmployeeQuadrant(string Date, Dictionary<string, object> MatrixParam, List<Dictionary<string, object>> MatrixData, List<string> EmployeeData, ref SolreraMessage Message)
        {
            #region "Variabel"

            List<Dictionary<string, object>> Result = new List<Dictionary<string, object>>();
            List<WhereClause> WhClause = new List<WhereClause>();

            #endregion

            try
            {
                foreach (string _Emp in EmployeeData)
                {
                    #region "Get Employee ID KPI"

                    WhClause.Clear();
                    WhClause.Add(new WhereClause() { FieldName = "EmployeeID", Operator = WhereClauseOperator.Equal, TargetValue = _Emp });
                    WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = Date });
                    WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = Date });

                    // This runs one query per employee, so the number of database calls grows with
                    // the filtered list.
                    var ListEmpKPI = db.GetData("PHRTL0001", WhClause);

                    #endregion

                    // An employee with no KPI row active on Date is left out entirely rather than
                    // placed at 0,0.
                    if (ListEmpKPI.Count() > 0)
                    {
                        var EmpFilter = new RowFilter();
                        // MatrixParam must contain AxisXType and AxisYType; a missing key throws
                        // into the catch below.
                        EmpFilter.XAxis = MatrixParam["AxisXType"].ToString();
                        EmpFilter.YAxis = MatrixParam["AxisYType"].ToString();

                        // A missing perspective or an unparsable score stays 0 and the employee is
                        // still placed. Example: an employee with only an X score of 80 is looked
                        // up at (80, 0).
                        decimal EmployeeScoreX = 0;
                        decimal EmployeeScoreY = 0;

                        #region "Get Employee Score X"

                        var ListEmpKPIDataX = ListEmpKPI.Where(EmpFilter.GetDataByAxisX);

                        if (ListEmpKPIDataX.Count() > 0)
                        {
                            var _item = ListEmpKPIDataX.FirstOrDefault();
                            var _totalScore = _item["Score"].ToString();

                            decimal.TryParse(_totalScore, out EmployeeScoreX);
                        }
                        #endregion

                        #region "Get Employee Score Y"

                        var ListEmpKPIDataY = ListEmpKPI.Where(EmpFilter.GetDataByAxisY);

                        if (ListEmpKPIDataY.Count() > 0)
                        {
                            var _item = ListEmpKPIDataY.FirstOrDefault();
                            var _totalScore = _item["Score"].ToString();

                            decimal.TryParse(_totalScore, out EmployeeScoreY);
                        }
                        #endregion

                        var EmployeeQuadrant = GetEmployeeScore(_Emp, EmployeeScoreX, EmployeeScoreY, MatrixData, ref Message);

                        // An empty dictionary means no cell covers the scores, and the employee is
                        // dropped.
                        if (EmployeeQuadrant.Count() > 0)
                            Result.Add(EmployeeQuadrant);
                    }
                }
            }
            catch (Exception ex)
            {
                // Does not rethrow: the returned list holds the employees placed before the
                // failure, and callers must check Message. Message is only ever set to Error here,
                // so callers set Success beforehand.
                Message.type = MessageType.Error;
                Message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));
            }

            return Result;
        }

        /// <summary>
        /// Finds the first mapping row whose XScoreMin..XScoreMax range contains the X score and
        /// whose YScoreMin..YScoreMax range contains the Y score, all inclusive. Example: X 75 and
        /// Y 60 fall in a row with X 70 to 85 and Y 50 to 70. On overlap the first row in
        /// MatrixData order wins. No match returns an empty dictionary; a non-numeric bound sets
        /// Message to Error and also returns an empty one.
        /// </summary>
        public Dictionary<string, object> GetEmployeeScore(string EmployeeID, decimal EmployeeScoreX, decimal EmployeeScoreY, List<Dictionary<string, object>> MatrixData, ref SolreraMessage Message)
        {
            #region "Variabel"

            Dictionary<string, object> createScore = new Dictionary<string, object>();

            #endregion
            try
            {
                // The query is lazy, so a conversion error surfaces at the Count call below,
                // inside the try.
                var ListDataMatrix = MatrixData.Where(a => Convert.ToDecimal(a["XScoreMin"].ToString()) <= EmployeeScoreX && Convert.ToDecimal(a["XScoreMax"].ToString()) >= EmployeeScoreX && Convert.ToDecimal(a["YScoreMin"].ToString()) <= EmployeeScoreY && Convert.ToDecimal(a["YScoreMax"].ToString()) >= EmployeeScoreY);

                if (ListDataMatrix.Count() > 0)
                {
                    var _MatrixData = ListDataMatrix.FirstOrDefault();

                    var _Quadt = _MatrixData["Quadrant"].ToString();

                    createScore.Add("EmployeeID", EmployeeID);
                    createScore.Add("ScoreAxisY", EmployeeScoreY);
                    createScore.Add("ScoreAxisX", EmployeeScoreX);
                    createScore.Add("Quadrant", _Quadt);
                    // TalentAction comes from the matching cell, not from the index table used by
                    // GetEmployeeReviewSummary.
                    createScore.Add("TalentAction", _MatrixData["TalentAction"].ToString());
                }
            }
            catch (Exception ex)
            {
                Message.type = MessageType.Error;
                Message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));
            }

            return createScore;
        }

        /// <summary>
        /// Repeats MatrixNB's placement for the same parameters and returns the employees of one
        /// Quadrant, each extended with FullName and Organization. The placement is recomputed on
        /// every call rather than taken from an earlier MatrixNB result.
        /// </summary>
        public SolreraResult GetDetailEmployeeQuadrant(Dictionary<string, object> ParamMatrix, Dictionary<string, object> ParamEmployee, string Quadrant)
        {
            #region "Variabel"

            SolreraResult Result = new SolreraResult();
            SolreraMessage Message = new SolreraMessage();
            List<WhereClause> WhClause = new List<WhereClause>();
            List<Dictionary<string, object>> ResultA = new List<Dictionary<string, object>>();
            Result.success = true;
            Message.type = MessageType.Success;

            // As in MatrixNB, these reads sit outside the try and need every key present.
            var _MatrixType = ParamMatrix["MatrixAnalysisType"].ToString();
            var _AsOfDate = ParamMatrix["Date"].ToString();
            var _CompanyID = ParamEmployee["CompanyID"].ToString();
            var _EmployeeArea = ParamEmployee["EmployeeArea"].ToString();
            var _EmpIDFrom = ParamEmployee["EmployeeIDFrom"].ToString();
            var _EmpIDTo = ParamEmployee["EmployeeIDTo"].ToString();
            var _EmployeeOffice = ParamEmployee["EmployeeOffice"].ToString();
            var _Organization = ParamEmployee["Organization"].ToString();
            var _PayClass = ParamEmployee["PayClass"].ToString();
            var _PayGradeTo = ParamEmployee["PayGradeTo"].ToString();
            var _PayGradeFrom = ParamEmployee["PayGradeFrom"].ToString();

            #endregion

            try
            {
                #region "Get Matrix Analisis Type"

                WhClause.Clear();
                WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _AsOfDate });
                WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _AsOfDate });
                WhClause.Add(new WhereClause() { FieldName = "MatrixAnalysisType", Operator = WhereClauseOperator.Equal, TargetValue = _MatrixType });

                var ListMatrix = db.GetData("PHRTLMATRIXANALYSTYP", WhClause);
                #endregion

                if (ListMatrix.Count() > 0)
                {
                    #region "Get Mapping Matrix Analis Type"

                    WhClause.Clear();
                    WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _AsOfDate });
                    WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _AsOfDate });
                    WhClause.Add(new WhereClause() { FieldName = "MatrixAnalysisType", Operator = WhereClauseOperator.Equal, TargetValue = _MatrixType });

                    var ListMapping = db.GetData("PHRTLMATRIXANALYS", WhClause);

                    #endregion

                    if (ListMapping.Count() > 0)
                    {
                        List<string> EmployeeData = GetEmployeeList(_CompanyID, _EmployeeArea, _EmpIDFrom, _EmpIDTo, _EmployeeOffice, _Organization, _PayClass, _PayGradeTo, _PayGradeFrom,ref Message);

                        if (Message.type != MessageType.Success)
                        {
                            Result.success = false;
                            Result.message = Message;
                            return Result;
                        }

                        var ListEmployeeMatrix = GetEmployeeQuadrant(_AsOfDate, ListMatrix.FirstOrDefault(), ListMapping.ToList(), EmployeeData, ref Message);

                        if (Message.type != MessageType.Success)
                        {
                            Result.success = false;
                            Result.message = Message;
                            return Result;
                        }

                        if (ListEmployeeMatrix.Count() > 0)
                        {
                            // Quadrant is compared as an exact string; when nothing matches, data
                            // stays unset and success stays true.
                            var _getFilterMatric = ListEmployeeMatrix.Where(a => a["Quadrant"].ToString() == Quadrant);


                            if (_getFilterMatric.Count() > 0)
                            {

                                #region "Get Name EmployeeID"

                                WhClause.Clear();
                                WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _AsOfDate });
                                WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _AsOfDate });

                                // Name and organisation rows are loaded for every employee active
                                // on the as-of date and matched in memory, while the employee list
                                // itself was filtered on today's date.
                                var ListEmployeName = db.GetData("PHRPA0001", WhClause);

                                #endregion

                                #region "Get Organization EmployeeID"

                                WhClause.Clear();
                                WhClause.Add(new WhereClause() { FieldName = "StartDate", Operator = WhereClauseOperator.LessEqualThan, TargetValue = _AsOfDate });
                                WhClause.Add(new WhereClause() { FieldName = "EndDate", Operator = WhereClauseOperator.GreaterEqualThan, TargetValue = _AsOfDate });

                                var ListEmployeOrg = db.GetData("PHRPA0002", WhClause);
                                #endregion

                                // Where is lazy but yields the same dictionaries held in
                                // ListEmployeeMatrix, so the keys added here are present when the
                                // filtered sequence is serialised below.
                                foreach (var Items in _getFilterMatric)
                                {
                                    if (ListEmployeName.Count() > 0)
                                    {
                                        // A missing name or organisation gives "" instead of null.
                                        // The key is added only when the lookup table has rows, so
                                        // an empty table leaves FullName or Organization absent.
                                        Items["FullName"] = (ListEmployeName.Where(a => a["EmployeeID"].ToString() == Items["EmployeeID"].ToString()).FirstOrDefault()?["FullName"])?.ToString() ?? "";
                                    }

                                    if (ListEmployeOrg.Count() > 0)
                                    {
                                        Items["Organization"] = (ListEmployeOrg.Where(a => a["EmployeeID"].ToString() == Items["EmployeeID"].ToString()).FirstOrDefault()?["Organization"])?.ToString() ?? "";
                                    }
                                }

                                Result.data = JSONHelper.objectToJson(_getFilterMatric);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Message.type = MessageType.Error;
                Message.text = (ex.InnerException == null ? ex.Message : (ex.InnerException.InnerException == null ? ex.InnerException.Message : ex.InnerException.InnerException.Message));

                Result.success = false;
                Result.message = Message;
            }

            return Result;
        }

        /// <summary>
        /// Holds filter values and exposes predicates that are passed to Where as method groups.
        /// Each predicate reads its own property, so that property must be set before the sequence
        /// is enumerated. Every predicate indexes a fixed column, so a row without that column
        /// throws KeyNotFoundException.
        /// </summary>
        private class RowFilter
        {
            #region "Organization Filter NB"

            public string CompanyID { get; set; }
            public string Organization { get; set; }
            public string EmployeeArea { get; set; }
            public string EmployeeOffice { get; set; }
            public string EmployeeIDFrom { get; set; }
            public string EmployeeIDTo { get; set; }

            /// <summary>
            /// Exact, case-sensitive string match, as in the other equality predicates here.
            /// </summary>
            public bool GetDataByCompany(Dictionary<string, object> a)
            {
                return a["CompanyID"].ToString() == CompanyID;
            }

            public bool GetDataByOrg(Dictionary<string, object> a)
            {
                return a["Organization"].ToString() == Organization;
            }

            public bool GetDataByArea(Dictionary<string, object> a)
            {
                return a["EmployeeArea"].ToString() == EmployeeArea;
            }

            public bool GetDataByOffice(Dictionary<string, object> a)
            {
                return a["EmployeeOffice"].ToString() == EmployeeOffice;
            }

            // A range, or the one employee where only one end is given, as the pay grade filter does.
            public bool GetDataByEmployeeID(Dictionary<string, object> a)
            {
                // IDs compare as strings: with the range 1 to 5, ID 10 passes, because "10" sorts
                // between "1" and "5".
                return a["EmployeeID"].ToString().CompareTo(string.IsNullOrEmpty(EmployeeIDFrom) ? EmployeeIDTo : EmployeeIDFrom) >= 0
                    && a["EmployeeID"].ToString().CompareTo(string.IsNullOrEmpty(EmployeeIDTo) ? EmployeeIDFrom : EmployeeIDTo) <= 0;
            }

            #endregion

            #region "Payroll Filter NB"

            public string PayClass { get; set; }
            public string PayGradeTo { get; set; }
            public string PayGradeFrom { get; set; }

            /// <summary>
            /// Filled from a comma-split parameter in GetSalaryReview.
            /// </summary>
            public List<string> ListParamStatus { get; set; }

            /// <summary>
            /// ListParamStatus must be set first; a null list throws when the predicate runs.
            /// </summary>
            public bool GetDataByParam(Dictionary<string, object> a)
            {
                return ListParamStatus.Contains(a["WageType"].ToString());
            }

            public bool GetDataByPayClass(Dictionary<string, object> a)
            {
                return a["PayrollClass"].ToString() == PayClass;
            }

            public bool GetDataByPayGrade(Dictionary<string, object> a)
            {
                // Inclusive string range: with From "03" and To "07", grade "05" passes and "5"
                // does not, since "5" sorts after "07".
                return a["PayrollGrade"].ToString().CompareTo(PayGradeTo) <= 0 && a["PayrollGrade"].ToString().CompareTo(PayGradeFrom) >= 0;
            }

            public bool GetDataByPayGradeFrom(Dictionary<string, object> a)
            {
                // Used only when PayGradeFrom alone is given, so it is an exact match, not an
                // open-ended range.
                return a["PayrollGrade"].ToString().CompareTo(PayGradeFrom) == 0;
            }

            public bool GetDataByPayGradeTo(Dictionary<string, object> a)
            {
                // Used only when PayGradeTo alone is given, again as an exact match.
                return a["PayrollGrade"].ToString().CompareTo(PayGradeTo) == 0;
            }

            #endregion

            #region "Matrix Nine Box"

            /// <summary>
            /// Perspective codes taken from the matrix type's AxisYType and AxisXType; they choose
            /// which KPI rows supply each axis score.
            /// </summary>
            public string YAxis { get; set; }
            public string XAxis { get; set; }
            

            public bool GetDataByAxisX(Dictionary<string, object> a)
            {
                // Matches the Perspective column exactly against the axis code; when both axes
                // share a code, both scores come from the same row.
                return a["Perspective"].ToString() == XAxis;
            }

            public bool GetDataByAxisY(Dictionary<string, object> a)
            {
                return a["Perspective"].ToString() == YAxis;
            }

            #endregion
        }

    }
}
