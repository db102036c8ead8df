/*
 * Scores how well an employee's qualifications meet a job's required qualifications, and builds
 * ranked lists from that score. TalentCalculation reads the job's required qualifications, the
 * employee's held qualifications and each qualification's scoring scale through
 * TalentParam.Instance.GetData. It returns one row per required qualification with the gap, a
 * percent score and a weighted score. SuccesionPlanning runs it for every employee that passes
 * organisation, job and payroll filters against one target job. CareerPlanning runs it for one
 * employee against every job that passes job and payroll filters. Both roll the rows into a total
 * score and category, and they share the SolreraResult with TalentCalculation by ref, so its
 * success flag and message carry into their result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SoldeVex.PriveBex.Common;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Core.Util;
using SoldeVex.PriveBex.Data.Core;
using SoldeVex.PriveBex.Core.Security;
using SoldeVex.PriveBex.Data.Element;

namespace SoldeVex.PriveBex.Business.Talent
{
    public class TalentImplementation
    {
        /// <summary>
        /// Backing field for Instance; it is created on first access and the same object is
        /// returned afterwards.
        /// </summary>
        private static TalentImplementation instance = null;
        public static TalentImplementation Instance
        {
            get
            {
                if (instance == null)
                    instance = new TalentImplementation();
                return instance;
            }
        }

        /// <summary>
        /// Returns an empty list and sets Result.success to false, Result.message to the TLNOQUAL
        /// message and Result.data to JSON when the job has no qualifications. Otherwise it sets
        /// Result.success to true and leaves Result.data for the caller to fill. Message is passed
        /// by ref to every lookup and is overwritten each time.
        /// </summary>
        public List<Dictionary<string, object>> TalentCalculation(string EmpID, string Job, string Token, string MenuId, ref SolreraResult Result)
        {
            SolreraMessage Message = new SolreraMessage();
            List<Dictionary<string, object>> DataDetailCompetency = new List<Dictionary<string, object>>();
            Dictionary<string, object> param = new Dictionary<string, object>();
            // The user is needed only for its LangId when the no-qualification message is built.
            UserData User = UserData.GetByToken(Token);
            // Every lookup below gets this same string as both its StartDate and its EndDate
            // parameter.
            string strToday = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

            Result.success = true;

            param.Clear();
            param.Add("0ObjectID", Job);
            param.Add("0ObjectClass", "J");
            param.Add("0QualType", "0003");
            param.Add("4StartDate", strToday);
            param.Add("2EndDate", strToday);

            IEnumerable<Dictionary<string, object>> JobQualList = TalentParam.Instance.GetData("PHROM0008", param, MenuId, Token, ref Message);

            // With no required qualifications there is nothing to compare, so the method stops
            // before the employee lookup.
            if (JobQualList.Count() == 0)
            {
                Message = GetMessage.Get("TLNOQUAL", User.LangId);
                Result.success = false;
                Result.message = Message;
                Result.data = JSONHelper.objectToJson(DataDetailCompetency);
                return DataDetailCompetency;
            }

            param.Clear();
            param.Add("0EmployeeID", EmpID);
            param.Add("4StartDate", strToday);
            param.Add("2EndDate", strToday);

            IEnumerable<Dictionary<string, object>> EmployeeQualList = TalentParam.Instance.GetData("PHRPA0045", param, MenuId, Token, ref Message);

            foreach (Dictionary<string, object> item in JobQualList)
            {
                param.Clear();
                param.Add("0ObjectID", item["Qualification"].ToString());
                param.Add("0ObjectClass", "Q");
                param.Add("4StartDate", strToday);
                param.Add("2EndDate", strToday);

                IEnumerable<Dictionary<string, object>> QualificationList = TalentParam.Instance.GetData("PHROM0001", param, MenuId, Token, ref Message);
                // Falls back to an empty description when the qualification lookup returns no row.
                var ClassDescription = QualificationList.FirstOrDefault() != null ? QualificationList.FirstOrDefault()["ObjectDescription"].ToString() : "";

                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("Qualification", item["Qualification"].ToString());
                data.Add("QualificationDesc", ClassDescription);

                // The scoring-scale rows for this qualification; both the job's level and the
                // employee's level are looked up in this one list.
                IEnumerable<Dictionary<string, object>> QualificationDetail = new List<Dictionary<string, object>>();

                param.Clear();
                param.Add("0ObjectID", item["Qualification"].ToString());
                param.Add("4StartDate", strToday);
                param.Add("2EndDate", strToday);
                QualificationDetail = TalentParam.Instance.GetData("PHROM0027", param, MenuId, Token, ref Message);

                // Picks the scale row whose IndexScore equals the job's required proficiency. Its
                // Score becomes MaxScore, so the percent score is measured against the required
                // level, not against the top of the scale.
                var QDetail = QualificationDetail.Where(a => a["ObjectID"].ToString() == item["Qualification"].ToString()
                    && a["IndexScore"].ToString() == item["Proficiency"].ToString()).FirstOrDefault();


                // Throws if Proficiency is not a valid decimal.
                decimal JobReq = decimal.Parse(item["Proficiency"].ToString());
                decimal EmpReq = 0;

                decimal MaxScore = QDetail != null ? decimal.Parse(QDetail["Score"].ToString()) : 0;
                decimal EmpScore = 0;
                string EmpInd = "";
                string EmpDesc = "";
                string JobDesc = QDetail != null ? QDetail["ScoringDescription"].ToString() : "";

                // An employee can hold several rows for the same qualification; only the first one
                // is used below.
                var EmpDetail = EmployeeQualList.Where(a => a["QualificationID"].ToString().CompareTo(item["Qualification"].ToString()) == 0);
                if (EmpDetail.Count() == 0)
                {
                    // An employee without this qualification keeps EmpScore 0, so Score and
                    // ScoreWeight come out as 0 and Gap equals minus the required proficiency.
                    EmpReq = 0;
                }
                else
                {
                    Dictionary<string, object> EDetail = EmpDetail.FirstOrDefault();

                    // Looks up the scale row for the employee's own proficiency level, in the same
                    // way QDetail is found for the job's level.
                    var EmpQDetail = QualificationDetail.Where(a => a["ObjectID"].ToString() == item["Qualification"].ToString()
                    && a["IndexScore"].ToString() == EDetail["Proficiency"].ToString()).FirstOrDefault();

                    EmpReq = EDetail != null ? decimal.Parse(EDetail["Proficiency"].ToString()) : 0;
                    EmpScore = EmpQDetail != null ? decimal.Parse(EmpQDetail["Score"].ToString()) : 0;
                    EmpInd = EDetail != null ? EDetail["Proficiency"].ToString() : "";
                    EmpDesc = EmpQDetail != null ? EmpQDetail["ScoringDescription"].ToString() : "";

                    // Gives text such as "2 - " plus the scale description, or just "2 - " when
                    // the employee's level has no scale row.
                    EmpDesc = EmpInd + " - " + EmpDesc;
                }

                decimal Weight = decimal.Parse(item["Weight"].ToString());
                // Negative when the employee is below the requirement. For example, held level 2
                // against required level 3 gives -1.
                decimal Gap = EmpReq - JobReq;
                // Zero unless both scale scores are positive. For example, an employee score of 45
                // against a required-level score of 60 gives 75.00. An employee above the required
                // level can score over 100, as 80 against 60 gives 133.33.
                decimal Score = EmpScore > 0 && MaxScore > 0 ? Math.Round((EmpScore / MaxScore) * 100, 2) : 0;

                data.Add("JobRequirement", item["Proficiency"].ToString());
                data.Add("JobRequirementDesc", item["Proficiency"].ToString() + " - " + JobDesc);
                data.Add("EmployeeProfile", EmpInd);
                data.Add("EmployeeProfileDesc", EmpDesc);
                data.Add("Gap", Gap.ToString());
                data.Add("Score", string.Format("{0:0.00}", Score));
                // The argument is a string, so the numeric format has no effect and Weight keeps
                // the source text as it is. Callers parse this text with decimal.Parse.
                data.Add("Weight", string.Format("{0:0.00}", item["Weight"].ToString()));
                // Weighted contribution: a Score of 75 with a Weight of 40 gives 75 * 40 / 100 =
                // 30.00.
                data.Add("ScoreWeight", Score > 0 ? string.Format("{0:0.00}", Math.Round((Score * Weight) / 100, 2)) : string.Format("{0:0.00}", 0));
                data.Add("Chart", "");

                DataDetailCompetency.Add(data);
            }
            return DataDetailCompetency;
        }

        /// <summary>
        /// Lists candidate employees for Job with a weighted fit score and a category. Every filter
        /// argument that is blank is left out of its lookup.
        /// </summary>
        public SolreraResult SuccesionPlanning(string Job, string CompanyID, string EmployeeArea, string EmployeeOffice,
            string EmployeeStatus, string EmployeeType, string EmployeeSubType, string PayrollGroup, string PayGradeFrom, string PayGradeTo, string Organization,
            string PayType, string PayArea, string PayClass, string JobEmployee, string JobLevel, string JobFamily, string JobFunction,
            string Token, string MenuId)
        {
            SolreraResult Result = new SolreraResult();
            SolreraMessage Message = new SolreraMessage();

            List<Dictionary<string, object>> DataDetailCompetency = new List<Dictionary<string, object>>();
            Dictionary<string, object> param = new Dictionary<string, object>();
            string strToday = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

            // get data employee
            param.Clear();

            if (!string.IsNullOrWhiteSpace(CompanyID)) { param.Add("0CompanyID", CompanyID); }
            if (!string.IsNullOrWhiteSpace(EmployeeArea)) { param.Add("0EmployeeArea", EmployeeArea); }
            if (!string.IsNullOrWhiteSpace(EmployeeOffice)) { param.Add("0EmployeeOffice", EmployeeOffice); }
            if (!string.IsNullOrWhiteSpace(EmployeeStatus)) { param.Add("0EmployeeStatus", EmployeeStatus); }
            if (!string.IsNullOrWhiteSpace(EmployeeType)) { param.Add("0EmployeeType", EmployeeType); }
            if (!string.IsNullOrWhiteSpace(EmployeeSubType)) { param.Add("0EmployeeSubType", EmployeeSubType); }
            if (!string.IsNullOrWhiteSpace(Organization)) { param.Add("0Organization", Organization); }
            if (!string.IsNullOrWhiteSpace(PayrollGroup)) { param.Add("0PayrollGroup", PayrollGroup); }
            if (!string.IsNullOrWhiteSpace(JobEmployee)) { param.Add("0Job", JobEmployee); }
            param.Add("4StartDate", strToday);
            param.Add("2EndDate", strToday);
            // Only the filters that are not blank are sent, so with no filters the employee lookup
            // is limited only by the date parameters.
            IEnumerable<Dictionary<string, object>> EmployeeList = TalentParam.Instance.GetData("PHRPA0002", param, MenuId, Token, ref Message);

            // get data job
            param.Clear();
            param.Add("4StartDate", strToday);
            param.Add("2EndDate", strToday);
            if (!string.IsNullOrWhiteSpace(JobLevel)) { param.Add("0JobLevel", JobLevel); }
            if (!string.IsNullOrWhiteSpace(JobFamily)) { param.Add("0JobFamily", JobFamily); }
            if (!string.IsNullOrWhiteSpace(JobFunction)) { param.Add("0JobFunction", JobFunction); }

            IEnumerable<Dictionary<string, object>> JobList = TalentParam.Instance.GetData("PHROM0018", param, MenuId, Token, ref Message);

            // Keeps an employee whose Job matches a returned job row. When JobLevel, JobFamily and
            // JobFunction are all blank, every employee is kept whether or not a job row matches.
            var List = EmployeeList.GroupJoin(JobList,
                                    employee => employee["Job"].ToString(),
                                    job => job["ObjectID"].ToString(),
                                    (employee, jobs) => new { employee, jobs })
                .Where(a => a.jobs.Any() || string.IsNullOrWhiteSpace(JobLevel + JobFamily + JobFunction)).Select(a => a.employee).ToList();

            // get data employee payroll
            param.Clear();
            if (!string.IsNullOrWhiteSpace(PayType)) { param.Add("0PayrollType", PayType); }
            if (!string.IsNullOrWhiteSpace(PayArea)) { param.Add("0PayrollArea", PayArea); }
            if (!string.IsNullOrWhiteSpace(PayClass)) { param.Add("0PayrollClass", PayClass); }
            param.Add("4StartDate", strToday);
            param.Add("2EndDate", strToday);

            IEnumerable<Dictionary<string, object>> EmployeePayroll = TalentParam.Instance.GetData("PHRPA0003", param, MenuId, Token, ref Message);

            // The grade range applies only when both bounds are given. Grades are compared as
            // strings, not as numbers: with From "05" and To "10", "07" passes, while "9" fails
            // because "9" sorts after "10".
            if (!string.IsNullOrWhiteSpace(PayGradeFrom) && !string.IsNullOrWhiteSpace(PayGradeTo))
            {
                EmployeePayroll = EmployeePayroll.Where(a => a["PayrollGrade"].ToString().CompareTo(PayGradeFrom) >= 0
            && a["PayrollGrade"].ToString().CompareTo(PayGradeTo) <= 0);
            }

            // When any payroll filter is set, employees without a matching payroll row are
            // dropped, because SelectMany over an empty group yields nothing. Otherwise
            // DefaultIfEmpty keeps them with a null payroll and an empty grade. An employee with
            // several matching payroll rows produces one entry per row.
            bool PayFilter = !string.IsNullOrWhiteSpace(PayType + PayArea + PayClass) || (!string.IsNullOrWhiteSpace(PayGradeFrom) && !string.IsNullOrWhiteSpace(PayGradeTo));
            var data = List.GroupJoin(
                EmployeePayroll,
                employee => employee["EmployeeID"].ToString(),
                payroll => payroll["EmployeeID"].ToString(),
                (employee, payrolls) => new { employee, payrolls })
                .SelectMany(a => PayFilter ? a.payrolls : a.payrolls.DefaultIfEmpty(),
                (a, payroll) => new EmployeeData
                {
                    EmployeeID = a.employee["EmployeeID"].ToString(),
                    Job = a.employee["Job"].ToString(),
                    Organization = a.employee["Organization"].ToString(),
                    Position = a.employee["Position"].ToString(),
                    PayrollGrade = payroll != null ? payroll["PayrollGrade"].ToString() : ""
                }).ToList();

            // Competency Result
            foreach (var item in data)
            {
                if (item == null)
                {
                    continue;
                }
                // Result is shared by ref, so a job with no qualifications sets success to false
                // here and gives an empty list and a Score of 0 for each employee.
                var CompetencyList = TalentCalculation(item.EmployeeID, Job, Token, MenuId, ref Result);
                decimal TotalScoreWeight = 0;
                decimal TotalWeight = 0;
                decimal Score = 0;

                // Weight is parsed from the raw text that TalentCalculation stored, so a value
                // that is not numeric throws here.
                foreach (Dictionary<string, object> competency in CompetencyList)
                {
                    TotalScoreWeight += decimal.Parse(competency["ScoreWeight"].ToString());
                    TotalWeight += decimal.Parse(competency["Weight"].ToString());
                }
                // Weighted average of the qualification scores. With rows of 30.00 (weight 40) and
                // 60.00 (weight 60), the total is 90 / 100 * 100 = 90.
                Score = (TotalScoreWeight > 0 && TotalWeight > 0) ? (TotalScoreWeight / TotalWeight) * 100 : 0;

                // Get Employee Data
                param.Clear();
                param.Add("0EmployeeID", item.EmployeeID);
                param.Add("4StartDate", strToday);
                param.Add("2EndDate", strToday);

                var emp = TalentParam.Instance.GetData("PHRPA0001", param, MenuId, Token, ref Message).FirstOrDefault();

                // Get Category
                param.Clear();
                // The score is sent as both MinScore and MaxScore to find the category band that
                // contains it; the first returned row is used, and Category is blank when none
                // matches.
                param.Add("4MinScore", Score);
                param.Add("2MaxScore", Score);
                var category = TalentParam.Instance.GetData("PHRTLSUMCATEGORY", param, MenuId, Token, ref Message).FirstOrDefault();

                // Get Job
                param.Clear();
                param.Add("4StartDate", strToday);
                param.Add("2EndDate", strToday);
                param.Add("0ObjectID", item.Job);
                param.Add("0ObjectClass", "J");
                // The same lookup is used three times with object class J, P and O to get the job,
                // position and organization descriptions.
                var job = TalentParam.Instance.GetData("PHROM0001", param, MenuId, Token, ref Message).FirstOrDefault();

                // Get Position
                param.Clear();
                param.Add("4StartDate", strToday);
                param.Add("2EndDate", strToday);
                param.Add("0ObjectID", item.Position);
                param.Add("0ObjectClass", "P");
                var position = TalentParam.Instance.GetData("PHROM0001", param, MenuId, Token, ref Message).FirstOrDefault();

                // Get Organization
                param.Clear();
                param.Add("4StartDate", strToday);
                param.Add("2EndDate", strToday);
                param.Add("0ObjectID", item.Organization);
                param.Add("0ObjectClass", "O");
                var organization = TalentParam.Instance.GetData("PHROM0001", param, MenuId, Token, ref Message).FirstOrDefault();

                Dictionary<string, object> DataResult = new Dictionary<string, object>();
                DataResult.Add("Action", "");
                DataResult.Add("Category", category != null ? category["Category"].ToString() : "");
                DataResult.Add("Chart", "");
                DataResult.Add("Employee", item.EmployeeID);
                DataResult.Add("EmployeeName", emp != null ? emp["FullName"].ToString() : "");
                DataResult.Add("EmployeeGrade", item.PayrollGrade);
                // Shows "id - description", or an empty string when the lookup found nothing.
                DataResult.Add("Job", job != null ? item.Job + " - " + job["ObjectDescription"].ToString() : "");
                DataResult.Add("Organization", organization != null ? item.Organization + " - " + organization["ObjectDescription"].ToString() : "");
                DataResult.Add("Position", position != null ? item.Position + " - " + position["ObjectDescription"].ToString() : "");
                // Formats to two decimals and shows "0.00" for zero.
                DataResult.Add("Score", Score > 0 ? string.Format("{0:0.00}", Math.Round(Score, 2)) : string.Format("{0:0.00}", 0));

                DataDetailCompetency.Add(DataResult);
            }

            // Result.success is left as the last TalentCalculation call set it, and Result.message
            // as that call may have set it.
            Result.data = JSONHelper.objectToJson(DataDetailCompetency);
            return Result;
        }

        /// <summary>
        /// Scores one employee against each job that passes the job filters and the payroll
        /// filters. Jobs that have no qualification requirements are left out of the output.
        /// </summary>
        public SolreraResult CareerPlanning(string EmpID, string GradeFrom, string GradeTo, string PayrollType, string PayrollArea, string PayrollClass,
            string Job, string JobFamily, string JobLevel, string JobFunction, string Token, string MenuId)
        {
            SolreraResult Result = new SolreraResult();
            SolreraMessage Message = new SolreraMessage();

            List<Dictionary<string, object>> DataDetailCompetency = new List<Dictionary<string, object>>();
            Dictionary<string, object> param = new Dictionary<string, object>();
            string strToday = DateConverter.Instance.DatetimeToDateStrDB8(DateTime.Now);

            param.Clear();
            // Job filters are sent only when they are not blank; the object class and dates are
            // always sent.
            if (!string.IsNullOrWhiteSpace(JobFamily)) { param.Add("0JobFamily", JobFamily); }
            if (!string.IsNullOrWhiteSpace(JobLevel)) { param.Add("0JobLevel", JobLevel); }
            if (!string.IsNullOrWhiteSpace(JobFunction)) { param.Add("0JobFunction", JobFunction); }
            param.Add("0ObjectClass", "J");
            param.Add("4StartDate", strToday);
            param.Add("2EndDate", strToday);
            IEnumerable<Dictionary<string, object>> JobList = TalentParam.Instance.GetData("PHROM0018", param, MenuId, Token, ref Message);


            // Job Payroll
            param.Clear();
            if (!string.IsNullOrWhiteSpace(PayrollType)) { param.Add("0PayrollType", PayrollType); }
            if (!string.IsNullOrWhiteSpace(PayrollArea)) { param.Add("0PayrollArea", PayrollArea); }
            if (!string.IsNullOrWhiteSpace(PayrollClass)) { param.Add("0PayrollClass", PayrollClass); }
            param.Add("0ObjectClass", "J");
            param.Add("4StartDate", strToday);
            param.Add("2EndDate", strToday);
            IEnumerable<Dictionary<string, object>> JobPayroll = TalentParam.Instance.GetData("PHROM0014", param, MenuId, Token, ref Message);

            // A job is kept when it has a matching job-payroll row. When all three payroll filters
            // are blank, every job is kept whether or not a row matches. GroupJoin yields each job
            // once, even when several payroll rows match.
            var List = JobList.GroupJoin(JobPayroll,
                                    job => job["ObjectID"].ToString(),
                                    payroll => payroll["ObjectID"].ToString(),
                                    (job, payrolls) => new { job, payrolls })
                .Where(a => a.payrolls.Any() || string.IsNullOrWhiteSpace(PayrollType + PayrollArea + PayrollClass)).Select(a => a.job).ToList();

            foreach (var item in List)
            {
                var CompetencyList = TalentCalculation(EmpID, item["ObjectID"].ToString(), Token, MenuId, ref Result);
                // A job with no qualifications makes TalentCalculation report failure. The flag
                // and message are reset so that one such job neither marks the whole result as
                // failed nor leaks its message into it.
                if (!Result.success)
                {
                    Result.message = null;
                    Result.success = true;
                    continue;
                }

                decimal TotalScoreWeight = 0;
                decimal TotalWeight = 0;
                decimal Score = 0;

                foreach (Dictionary<string, object> competency in CompetencyList)
                {
                    TotalScoreWeight += decimal.Parse(competency["ScoreWeight"].ToString());
                    TotalWeight += decimal.Parse(competency["Weight"].ToString());
                }
                // Same weighted average as in SuccesionPlanning: total ScoreWeight divided by
                // total Weight, times 100.
                Score = (TotalScoreWeight > 0 && TotalWeight > 0) ? (TotalScoreWeight / TotalWeight) * 100 : 0;

                // Get Job
                param.Clear();
                param.Add("4StartDate", strToday);
                param.Add("2EndDate", strToday);
                param.Add("0ObjectID", item["ObjectID"].ToString());
                param.Add("0ObjectClass", "J");
                var job = TalentParam.Instance.GetData("PHROM0001", param, MenuId, Token, ref Message).FirstOrDefault();

                // Get Category
                param.Clear();
                // Finds the category band for this score in the same way as in SuccesionPlanning.
                param.Add("4MinScore", Score);
                param.Add("2MaxScore", Score);
                var category = TalentParam.Instance.GetData("PHRTLSUMCATEGORY", param, MenuId, Token, ref Message).FirstOrDefault();


                Dictionary<string, object> DataResult = new Dictionary<string, object>();
                DataResult.Add("Action", "");
                DataResult.Add("Category", category != null ? category["Category"].ToString() : "");
                DataResult.Add("Chart", "");
                DataResult.Add("Job", item["ObjectID"].ToString());
                DataResult.Add("JobDesc", job != null ? job["ObjectDescription"].ToString() : "");
                // JobGrade is filled from the job row's JobLevel field.
                DataResult.Add("JobGrade", item["JobLevel"].ToString());
                DataResult.Add("JobFamily", item["JobFamily"].ToString());
                DataResult.Add("JobFunction", item["JobFunction"].ToString());
                DataResult.Add("Score", Score > 0 ? string.Format("{0:0.00}", Math.Round(Score, 2)) : string.Format("{0:0.00}", 0));

                DataDetailCompetency.Add(DataResult);
            }

            // Every job that is skipped leaves success reset to true, so the caller sees success
            // as set by the last job that was scored, or as reset by the last job that was
            // skipped.
            Result.data = JSONHelper.objectToJson(DataDetailCompetency);
            return Result;
        }

        /// <summary>
        /// Holds one row of the employee and payroll join in SuccesionPlanning. PayrollGrade is
        /// empty when no payroll row was joined.
        /// </summary>
        class EmployeeData
        {
            private string _EmployeeID;
            private string _Job;
            private string _Position;
            private string _Organization;
            private string _PayrollGrade;

            public string EmployeeID
            {
                get { return _EmployeeID; }
                set { _EmployeeID = value; }
            }
            public string Job
            {
                get { return _Job; }
                set { _Job = value; }
            }
            public string Position
            {
                get { return _Position; }
                set { _Position = value; }
            }
            public string Organization
            {
                get { return _Organization; }
                set { _Organization = value; }
            }
            public string PayrollGrade
            {
                get { return _PayrollGrade; }
                set { _PayrollGrade = value; }
            }
        }
    }
}
