/*
 * Turns a dictionary of prefixed filter keys into where-clauses, reads the matching rows of a
 * table through a database object, and then narrows those rows by the authorization entries of a
 * menu. setParam reads the first character of each key as an operator code and the rest of the key
 * as the field name. GetData builds clauses with it, runs the query and then applies allowed
 * values per field from AuthObject.ListObjectAuth. Any exception is reported through the ref
 * message and yields an empty list. A shared instance is created on first access to Instance and
 * holds one database object.
 */
using SoldeVex.PriveBex.Business.AuthorizationObject;
using SoldeVex.PriveBex.Core.Application.Message;
using SoldeVex.PriveBex.Data.Access;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SoldeVex.PriveBex.Business.Talent
{
    public class TalentParam
    {
        private IDatabase db;
        private static TalentParam instance = null;

        public static TalentParam Instance
        {
            get { if (instance == null) instance = new TalentParam(); return instance; }
        }
        public TalentParam()
        {
            db = DatabaseFactory.Create();
        }

        /// <summary>
        /// The first key character picks the operator (0 equal, 1 greater, 2 greater-or-equal, 3
        /// less, 4 less-or-equal, 5 like, 6 not), and the rest of the key names the field; for
        /// example, "2Age" with 18 becomes Age &gt;= "18". A key starting with any other character
        /// adds no clause. An empty key or a null value throws.
        /// </summary>
        public List<WhereClause> setParam(Dictionary<string, object> _param)
        {
            List<WhereClause> _Whereclause = new List<WhereClause>();
            foreach (KeyValuePair<string, object> x in _param)
            {
                string key = x.Key;
                // Every value is passed on as its string form, whatever its original type.
                string value = x.Value.ToString();
                switch (key.Substring(0, 1))
                {
                    case "0":
                        _Whereclause.Add(new WhereClause { FieldName = key.Substring(1, key.Length - 1), Operator = WhereClauseOperator.Equal, TargetValue = value });
                        break;
                    case "1":
                        _Whereclause.Add(new WhereClause { FieldName = key.Substring(1, key.Length - 1), Operator = WhereClauseOperator.GreaterThan, TargetValue = value });
                        break;
                    case "2":
                        _Whereclause.Add(new WhereClause { FieldName = key.Substring(1, key.Length - 1), Operator = WhereClauseOperator.GreaterThanOrEqual, TargetValue = value });
                        break;
                    case "3":
                        _Whereclause.Add(new WhereClause { FieldName = key.Substring(1, key.Length - 1), Operator = WhereClauseOperator.LessThan, TargetValue = value });
                        break;
                    case "4":
                        _Whereclause.Add(new WhereClause { FieldName = key.Substring(1, key.Length - 1), Operator = WhereClauseOperator.LessThanOrEqual, TargetValue = value });
                        break;
                    case "5":
                        _Whereclause.Add(new WhereClause { FieldName = key.Substring(1, key.Length - 1), Operator = WhereClauseOperator.Like, TargetValue = value });
                        break;
                    case "6":
                        _Whereclause.Add(new WhereClause { FieldName = key.Substring(1, key.Length - 1), Operator = WhereClauseOperator.Not, TargetValue = value });
                        break;
                }
            }

            return _Whereclause;
        }


        public IEnumerable<Dictionary<string, object>> GetData(string TableName, Dictionary<string, object> Param, string MenuID, string Token,ref SolreraMessage _msg)
        {
            IEnumerable<Dictionary<string, object>> result = new List<Dictionary<string, object>>();
            List<WhereClause> _Whereclause = new List<WhereClause>();
            try
            {
                // A null Param leaves the clause list empty, so the query runs without filters.
                if (Param != null && Param.Count() >= 0)
                {
                    _Whereclause = setParam(Param);
                }
             
                result = db.GetData(TableName, _Whereclause);
                if (!string.IsNullOrWhiteSpace(MenuID))
                {
                        AuthObject at = new AuthObject();
                        // Each auth entry is read by position: the first entry's value is a field
                        // name and the second is "*" or a comma-separated list of allowed values.
                        List<Dictionary<string, object>> auth = at.ListObjectAuth(MenuID, Token);
                        if (result.Count() > 0)
                        {
                            // The first row only decides whether the result has the auth field as
                            // a column; if it does not, that auth entry is ignored.
                            Dictionary<string, object> _res = result.ElementAt(0);
                            foreach (Dictionary<string, object> ath in auth)
                            {
                                var key = ath.FirstOrDefault().Value.ToString();
                                if (_res.ContainsKey(key))
                                {
                                    if (ath.ElementAt(1).Value.ToString() != "*")
                                    {
                                        var value = ath.ElementAt(1).Value.ToString().Split(',');
                                        if (value.Length > 1)
                                        {
                                            // With several allowed values, a row is kept when its
                                            // field equals any of them; a value listed twice keeps
                                            // the matching row twice.
                                            result = result.Join(value, p => p[key].ToString(), v => v, (p, v) => p).ToList();

                                        }
                                        else
                                        {
                                            // With one allowed value, the field must equal it
                                            // exactly as a string.
                                            result = result.Where(x => x[key].ToString() == value[0]).ToList();
                                        }
                                }
                            }




                        }

                        
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the caller gets no partial rows; the message text comes from the
                // innermost of up to two nested inner exceptions.
                result = new List<Dictionary<string, object>>();
                _msg.type = MessageType.Error;
                _msg.text = ex.InnerException == null ? ex.Message :
                    ex.InnerException.InnerException == null ? ex.InnerException.Message :
                    ex.InnerException.InnerException.Message;
            }

            return result;


        }


    }
}
