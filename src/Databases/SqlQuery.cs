/*
 * Builds SELECT statements as text through a fluent chain. Each builder method records a piece in
 * a protected list or field and returns the same instance, and ToSQL later joins the pieces in
 * fixed SQL order whatever order they were added in. The lists only grow, so one instance gathers
 * every join, condition, grouping and ordering added to it. Count runs ToSQL once with a different
 * select list and then restores it. Filter values are wrapped in single quotes with inner quotes
 * doubled, while table, column, operator and extra SQL text go in as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TordeTec.Databases
{
	public class SqlQuery
	{
        protected String SQtable;
        /// <summary>
        /// A Take of 0 (the default) means no LIMIT clause, and SQSkip only matters when Take is
        /// positive.
        /// </summary>
        protected int SQTake;
        protected int SQSkip;
        protected List<String> SQSelects = new List<string>();
        /// <summary>
        /// When non-empty this replaces the select list in ToSQL; it is set only for the length of
        /// a Count call.
        /// </summary>
        protected String SQCount = "";
        protected List<LeftJoinStruct> SQLeftJoins = new List<LeftJoinStruct>();
        protected List<WhereStruct> SQWheres = new List<WhereStruct>();
        protected List<string> SQGroupBys = new List<string>();
        protected List<OrderByStruct> SQOrderBys = new List<OrderByStruct>();

        protected String additionalSQString = "";

        protected String sqlString = "";

        public SqlQuery From(String table)
        {
        	this.SQtable = table;

        	return this;
        }

        public SqlQuery Take(int take)
        {
        	this.SQTake = take;

        	return this;
        }

        public SqlQuery Skip(int skip)
        {
        	this.SQSkip = skip;

        	return this;
        }

        /// <summary>
        /// Appends rather than replaces, so Select("a").Select("b") yields "SELECT a, b".
        /// </summary>
        public SqlQuery Select(params string[] queries)
        {
        	foreach(string q in queries)
        	{
        		this.SQSelects.Add(q);
        	}

        	return this;
        }

        public SqlQuery LeftJoin(string table, string innerColumn, string ljOperator, string outerColumn)
        {
        	this.SQLeftJoins.Add(new LeftJoinStruct(table, innerColumn, ljOperator, outerColumn));

        	return this;
        }

        public SqlQuery LeftJoin(string table, string innerColumn, string ljOperator, string outerColumn, string conditions)
        {
        	this.SQLeftJoins.Add(new LeftJoinStruct(table, innerColumn, ljOperator, outerColumn, conditions));

        	return this;
        }

        /// <summary>
        /// Shorthand for an equality test joined with AND: Where("name", "x") renders "AND name =
        /// 'x'".
        /// </summary>
        public SqlQuery Where(string column, string filter)
        {
        	this.SQWheres.Add(new WhereStruct(column, "=", filter, "and"));

        	return this;
        }

        public SqlQuery Where(string column, string seperator, string filter)
        {
        	this.SQWheres.Add(new WhereStruct(column, seperator, filter, "and"));

        	return this;
        }

        /// <summary>
        /// Rendered as "OR (column op 'value')" after the earlier conditions. SQL binds AND tighter
        /// than OR, so WHERE 1=1 AND a = '1' OR (b = '2') matches rows where either side holds.
        /// </summary>
        public SqlQuery OrWhere(string column, string seperator, string filter)
        {
        	this.SQWheres.Add(new WhereStruct(column, seperator, filter, "or"));

        	return this;
        }

        public SqlQuery WhereBetween(string column, string filter1, string filter2)
        {
        	this.SQWheres.Add(new WhereStruct(column, new string[] { filter1, filter2 }, "between"));

        	return this;
        }

        /// <summary>
        /// Each filter is quoted separately, so WhereIn("id", "1", "2") gives "AND id IN ('1',
        /// '2')". The WhereStruct constructor escapes the passed array in place.
        /// </summary>
        public SqlQuery WhereIn(string column, params string[] filters)
        {
        	this.SQWheres.Add(new WhereStruct(column, filters, "in"));

        	return this;
        }

        public SqlQuery GroupBy(params string[] queries)
        {
        	foreach(string q in queries)
        	{
        		this.SQGroupBys.Add(q);
        	}

        	return this;
        }

        public SqlQuery OrderBy(string column, string sort)
        {
        	this.SQOrderBys.Add(new OrderByStruct(column, sort));

        	return this;
        }

        /// <summary>
        /// Replaces, not appends, any earlier extra SQL; the text goes at the very end, after
        /// LIMIT/OFFSET.
        /// </summary>
        public SqlQuery AdditionalSQL(string additionalSQL)
        {
        	this.additionalSQString = additionalSQL;

        	return this;
        }

        /// <summary>
        /// Returns the statement with the given expression as the whole select list:
        /// Count("COUNT(*)") gives "SELECT COUNT(*) FROM ...". It then clears SQCount so later
        /// ToSQL calls use the Select list again. GROUP BY, ORDER BY and LIMIT still apply if set.
        /// </summary>
        public string Count(string query)
        {
        	this.SQCount = query;

        	string sql = this.ToSQL();

        	this.SQCount = "";

        	return sql;
        }

        public string ToSQL()
        {
        	this.sqlString = "SELECT ";

        	// A count expression takes precedence over Select columns, which take precedence over
        	// "*".
        	if(this.SQCount != "")
        	{
        		this.sqlString += this.SQCount + " ";
        	}
        	else if(this.SQSelects.Any())
        	{
	        	foreach(string q in this.SQSelects)
	        	{
	        		this.sqlString += q + ", ";
	        	}

	        	// Drops the trailing ", " left by the loop and puts back a single space.
	        	this.sqlString = this.sqlString.Remove(this.sqlString.Length-2) + " ";
        	}
        	else
        	{
        		this.sqlString += "* ";
        	}

        	this.sqlString += "FROM " + this.SQtable + " ";

        	// Check if there are any set if left joins
        	if(this.SQLeftJoins.Any())
        	{
	        	foreach(LeftJoinStruct l in this.SQLeftJoins)
	        	{
	        		// Conditions follows the ON comparison directly and is empty for the
	        		// four-argument overload, which leaves an extra space.
	        		this.sqlString += "LEFT OUTER JOIN " + l.Table + " ON " + l.InnerColumn + " " + l.Operator + " " + l.OuterColumn + " " + l.Conditions + " ";
	        	}
        	}

        	// The always-true 1=1 lets every recorded condition begin with its own AND or OR,
        	// including the first, and stays valid when there are no conditions.
        	this.sqlString += "WHERE 1=1 ";

        	// Check to make sure we have wheres before doing this
        	if(this.SQWheres.Any())
        	{
	        	foreach(WhereStruct l in this.SQWheres)
	        	{
	        		if(l.Type == "and")
	        		{
	        			this.sqlString += "AND " + l.Column + " " + l.Operator + " '" + l.Filters[0] + "' ";
	        		}
	        		else if(l.Type == "between")
	        		{
	        			this.sqlString += "AND (" + l.Column + " BETWEEN '" + l.Filters[0] + "' AND '" + l.Filters[1] + "') ";
	        		}
	        		else if(l.Type == "in")
	        		{
	        			this.sqlString += "AND " + l.Column + " IN (";

	        			foreach(string q in l.Filters)
	        			{
	        				this.sqlString += "'" + q + "', ";
	        			}

	        			// Strips the last ", " before closing the list.
	        			this.sqlString = this.sqlString.Remove(this.sqlString.Length-2) + ") ";
	        		}
	        		else if (l.Type == "or")
	        		{
	        			this.sqlString += "OR (" + l.Column + " " + l.Operator + " '" + l.Filters[0] + "') ";
	        		}
	        	}
        	}

        	// See if any Group Bys
        	if(this.SQGroupBys.Any())
        	{
        		this.sqlString += "GROUP BY ";

	        	foreach(string q in this.SQGroupBys)
	        	{
	        		this.sqlString += q + ", ";
	        	}

	        	this.sqlString = this.sqlString.Remove(this.sqlString.Length-2) + " ";
        	}

        	if(this.SQOrderBys.Any())
        	{
        		this.sqlString += "ORDER BY ";

	        	foreach(OrderByStruct o in this.SQOrderBys)
	        	{
	        		this.sqlString += o.Column + " " + o.Sort + ", ";
	        	}

	        	this.sqlString = this.sqlString.Remove(this.sqlString.Length-2) + " ";
        	}

        	// Take(10).Skip(20) emits "LIMIT 10 OFFSET 20". A negative Skip is clamped to 0, and
        	// the field keeps that value.
        	if(this.SQTake > 0)
        	{
        		if(this.SQSkip < 0) this.SQSkip = 0;

        		this.sqlString += String.Format("LIMIT {0} OFFSET {1} ", this.SQTake, this.SQSkip);
        	}

        	// Appended after a space every time, so an empty additionalSQString leaves only
        	// trailing whitespace.
        	this.sqlString += " " + this.additionalSQString;

        	return this.sqlString;
        }

        /// <summary>
        /// Value holder for one LEFT OUTER JOIN. ToSQL reads its parts in the order table, inner
        /// column, operator, outer column, conditions.
        /// </summary>
        protected struct LeftJoinStruct
        {
        	public LeftJoinStruct(string table, string innerColumn, string ljOperator, string outerColumn)
        	{
        		this.Table = table;
        		this.InnerColumn = innerColumn;
        		this.Operator = ljOperator;
        		this.OuterColumn = outerColumn;
        		this.Conditions  = "";
        	}

        	public LeftJoinStruct(string table, string innerColumn, string ljOperator, string outerColumn, string conditions)
        	{
        		this.Table 		 = table;
        		this.InnerColumn = innerColumn;
        		this.Operator 	 = ljOperator;
        		this.OuterColumn = outerColumn;
        		this.Conditions  = conditions;
        	}

        	public string Table { get; private set; }
        	public string InnerColumn { get; private set; }
        	public string Operator { get; private set; }
        	public string OuterColumn { get; private set; }
        	public string Conditions { get; private set; }
        }

        protected struct WhereStruct
        {
        	public WhereStruct(string column, string seperator, string filter, string type)
        	{
        		this.Column = column;
        		this.Operator = seperator;
        		// Doubling a single quote is SQL's escape inside a quoted literal, so the filter
        		// it's becomes 'it''s' in the output.
        		this.Filters = new string[] { filter.Replace("'", "''") };
        		this.Type = type;
        	}

        	public WhereStruct(string column, string[] filters, string type)
        	{
        		this.Column = column;
        		this.Operator = "";

        		for(int i = 0; i < filters.Length; i++)
        		{
        			// Writes back into the caller's array, so a params array passed to WhereIn
        			// comes back escaped.
        			filters[i] = filters[i].Replace("'", "''");
        		}

        		this.Filters = filters;
        		this.Type = type;
        	}

        	public string Column { get; private set; }
        	public string Operator { get; private set; }
        	public string[] Filters { get; private set; }
        	public string Type { get; private set; }
        }

        protected struct OrderByStruct
        {
        	public OrderByStruct(string column, string sort)
        	{
        		// Quotes are removed rather than doubled, because column and sort direction are
        		// not rendered inside quoted literals.
        		this.Column = column.Replace("'", "");
        		this.Sort = sort.Replace("'", "");
        	}

        	public string Column { get; private set; }
        	public string Sort { get; private set; }
        }
	}
}
