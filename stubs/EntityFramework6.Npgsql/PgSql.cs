// Stand-in for EntityFramework6.Npgsql (EF6 provider for PostgreSQL): turns EF6 command trees into PostgreSQL SQL.
// Every relational node becomes a SELECT (Sel) that later nodes extend in place or wrap as a subquery; a Shape
// maps the node's row (nested records) to SQL expressions, so joins and projections need no column renaming.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using NpgsqlTypes;

namespace EntityFramework6.Npgsql
{
    internal sealed class Shape
    {
        public readonly string Sql;
        public readonly List<KeyValuePair<string, Shape>> Fields;
        public Shape(string sql) { Sql = sql; }
        public Shape(List<KeyValuePair<string, Shape>> fields) { Fields = fields; }
        public Shape this[string name] => Fields.First(f => f.Key == name).Value;
        public IEnumerable<string> Leaves() => Fields == null ? new[] { Sql } : Fields.SelectMany(f => f.Value.Leaves());
        public Shape Map(Func<int, string> f) { int i = 0; return Map(f, ref i); }
        Shape Map(Func<int, string> f, ref int i)
        {
            if (Fields == null) return new Shape(f(i++));
            var l = new List<KeyValuePair<string, Shape>>();
            foreach (var x in Fields) l.Add(new KeyValuePair<string, Shape>(x.Key, x.Value.Map(f, ref i)));
            return new Shape(l);
        }
    }

    internal sealed class Sel
    {
        public string From, Limit, Offset;
        public bool IsJoin, Distinct;
        public List<string> Where = new List<string>(), GroupBy, OrderBy;
        public Shape Shape;
        public bool Plain => Where.Count == 0 && GroupBy == null && !Distinct && Limit == null && Offset == null;
        public bool ColsOnly => Shape.Leaves().All(x => Regex.IsMatch(x, "^t\\d+\\.\"[^\"]*\"$"));
        public bool Open => GroupBy == null && !Distinct && Limit == null && Offset == null;
    }

    internal sealed class PgSql
    {
        static readonly CultureInfo CI = CultureInfo.InvariantCulture;
        public readonly List<Tuple<string, TypeUsage, object>> Constants = new List<Tuple<string, TypeUsage, object>>();
        readonly Dictionary<string, Shape> env = new Dictionary<string, Shape>();
        int aliases;

        public string Generate(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree q:
                    return Render(Rel(q.Query));
                case DbInsertCommandTree i:
                {
                    var t = Target(i.Target);
                    var sets = i.SetClauses.Cast<DbSetClause>().ToList();
                    return "INSERT INTO " + t + (sets.Count == 0 ? " DEFAULT VALUES" : " (" + string.Join(", ", sets.Select(Col))
                        + ") VALUES (" + string.Join(", ", sets.Select(SetValue)) + ")") + Returning(i.Returning);
                }
                case DbUpdateCommandTree u:
                {
                    var t = Target(u.Target);
                    var sets = u.SetClauses.Cast<DbSetClause>().Select(c => Col(c) + " = " + SetValue(c)).ToList();
                    if (sets.Count == 0) { var k = env[u.Target.VariableName].Leaves().First(); sets.Add(k + " = " + k); }
                    return "UPDATE " + t + " SET " + string.Join(", ", sets) + " WHERE " + S(u.Predicate) + Returning(u.Returning);
                }
                case DbDeleteCommandTree d:
                    return "DELETE FROM " + Target(d.Target) + " WHERE " + S(d.Predicate);
            }
            throw new NotSupportedException(tree.GetType().Name);
        }

        static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
        static string Col(DbSetClause c) => Q(((DbPropertyExpression)c.Property).Property.Name);
        string SetValue(DbSetClause c) => c.Value is DbConstantExpression k ? Param(k.Value, c.Property.ResultType) : S(c.Value);
        string Returning(DbExpression r) => r == null ? "" : " RETURNING " + string.Join(", ", Expr(r).Leaves());
        string Alias() => "t" + aliases++;

        /// <summary>
        /// Drops the "dbo" schema and leaves the table name unqualified, so PostgreSQL resolves it
        /// through search_path. The real provider keeps "dbo" as the schema in its SQL unless the
        /// model sets another default schema.
        /// </summary>
        static string Table(EntitySetBase set)
        {
            var schema = set.Schema;
            return (string.IsNullOrEmpty(schema) || schema == "dbo" ? "" : Q(schema) + ".") + Q(set.Table ?? set.Name);
        }

        static IEnumerable<EdmMember> Props(EdmType t) => ((StructuralType)t).Members.Where(m => m is EdmProperty);
        static Shape Cols(EdmType t, string prefix) =>
            new Shape(Props(t).Select(p => new KeyValuePair<string, Shape>(p.Name, new Shape(prefix + Q(p.Name)))).ToList());

        string Target(DbExpressionBinding b)
        {
            var set = ((DbScanExpression)b.Expression).Target;
            env[b.VariableName] = Cols(set.ElementType, "");
            return Table(set);
        }

        string Render(Sel s)
        {
            // Output columns are named c0, c1, ... by position rather than by property name as in
            // the real provider. EF reads query results by ordinal, so only the order of the
            // leaves matters.
            var cols = s.Shape.Leaves().Select((x, i) => x + " AS " + Q("c" + i)).ToList();
            if (cols.Count == 0) cols.Add("1 AS \"c0\"");
            return "SELECT " + (s.Distinct ? "DISTINCT " : "") + string.Join(", ", cols) + " FROM " + s.From
                + (s.Where.Count > 0 ? " WHERE " + string.Join(" AND ", s.Where) : "")
                + (s.GroupBy?.Count > 0 ? " GROUP BY " + string.Join(", ", s.GroupBy) : "")
                + (s.OrderBy?.Count > 0 ? " ORDER BY " + string.Join(", ", s.OrderBy) : "")
                + (s.Limit != null ? " LIMIT " + s.Limit : "") + (s.Offset != null ? " OFFSET " + s.Offset : "");
        }

        Sel Wrap(Sel s)
        {
            var a = Alias();
            return new Sel { From = "(" + Render(s) + ") AS " + a, Shape = s.Shape.Map(i => a + "." + Q("c" + i)) };
        }

        Sel Bind(DbExpressionBinding b, Func<Sel, bool> ok)
        {
            var s = Rel(b.Expression);
            if (!ok(s)) s = Wrap(s);
            env[b.VariableName] = s.Shape;
            return s;
        }

        static bool IsIntLiteral(string x) => x.All(char.IsDigit);

        List<string> Order(IEnumerable<DbSortClause> keys) => keys.Select(k => new { s = S(k.Expression), k }).Where(x => !IsIntLiteral(x.s))
            .Select(x => x.s + (string.IsNullOrEmpty(x.k.Collation) ? "" : " COLLATE " + Q(x.k.Collation)) + (x.k.Ascending ? " ASC" : " DESC")).ToList();

        Sel Rel(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan:
                {
                    var a = Alias();
                    return new Sel { From = Table(scan.Target) + " AS " + a, Shape = Cols(scan.Target.ElementType, a + ".") };
                }
                case DbFilterExpression f:
                {
                    var s = Bind(f.Input, x => x.Open);
                    s.Where.Add(S(f.Predicate));
                    return s;
                }
                case DbProjectExpression p:
                {
                    var s = Bind(p.Input, x => !x.Distinct);
                    s.Shape = Expr(p.Projection);
                    return s;
                }
                case DbSortExpression so:
                {
                    var s = Bind(so.Input, x => x.Open || (x.GroupBy != null && !x.Distinct && x.Limit == null && x.Offset == null));
                    s.OrderBy = Order(so.SortOrder);
                    return s;
                }
                case DbSkipExpression sk:
                {
                    var s = Bind(sk.Input, x => x.Open || (x.GroupBy != null && !x.Distinct && x.Limit == null && x.Offset == null));
                    s.OrderBy = Order(sk.SortOrder);
                    s.Offset = S(sk.Count);
                    return s;
                }
                case DbLimitExpression l:
                {
                    var s = Rel(l.Argument);
                    if (s.Limit != null) s = Wrap(s);
                    s.Limit = S(l.Limit);
                    return s;
                }
                case DbDistinctExpression d:
                {
                    var s = Rel(d.Argument);
                    if (s.Limit != null || s.Offset != null) s = Wrap(s);
                    s.OrderBy = null;
                    s.Distinct = true;
                    return s;
                }
                case DbJoinExpression j:
                {
                    var kind = j.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : j.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT JOIN " : " FULL JOIN ";
                    var l = JoinInput(j.Left, j.ExpressionKind == DbExpressionKind.FullOuterJoin);
                    var r = JoinInput(j.Right, j.ExpressionKind != DbExpressionKind.InnerJoin);
                    return Joined(j.Left.VariableName, l, kind, j.Right.VariableName, r, " ON " + S(j.JoinCondition));
                }
                case DbCrossJoinExpression cj:
                {
                    var s = JoinInput(cj.Inputs[0], false);
                    var shape = new Shape(new List<KeyValuePair<string, Shape>> { new KeyValuePair<string, Shape>(cj.Inputs[0].VariableName, s.Shape) });
                    foreach (var b in cj.Inputs.Skip(1))
                    {
                        var r = JoinInput(b, false);
                        s.From += " CROSS JOIN " + (r.IsJoin ? "(" + r.From + ")" : r.From);
                        shape.Fields.Add(new KeyValuePair<string, Shape>(b.VariableName, r.Shape));
                    }
                    return new Sel { From = s.From, IsJoin = true, Shape = shape };
                }
                case DbApplyExpression ap:
                {
                    var l = JoinInput(ap.Input, false);
                    var r = Wrap(Rel(ap.Apply.Expression));
                    env[ap.Apply.VariableName] = r.Shape;
                    var outer = ap.ExpressionKind == DbExpressionKind.OuterApply;
                    r.From = "LATERAL " + r.From;
                    return Joined(ap.Input.VariableName, l, outer ? " LEFT JOIN " : " CROSS JOIN ", ap.Apply.VariableName, r, outer ? " ON TRUE" : "");
                }
                case DbGroupByExpression g:
                {
                    var s = Rel(g.Input.Expression);
                    if (!s.Open) s = Wrap(s);
                    s.OrderBy = null;
                    env[g.Input.VariableName] = env[g.Input.GroupVariableName] = s.Shape;
                    var keys = g.Keys.Select(Expr).ToList();
                    var aggs = g.Aggregates.Select(Agg).ToList();
                    s.GroupBy = keys.SelectMany(k => k.Leaves()).Where(x => !IsIntLiteral(x)).ToList();
                    var names = Props(((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType).Select(m => m.Name).ToList();
                    s.Shape = new Shape(keys.Concat(aggs.Select(x => new Shape(x))).Select((x, i) => new KeyValuePair<string, Shape>(names[i], x)).ToList());
                    return s;
                }
                case DbUnionAllExpression _:
                case DbIntersectExpression _:
                case DbExceptExpression _:
                {
                    var b = (DbBinaryExpression)e;
                    var l = Rel(b.Left);
                    var op = e is DbUnionAllExpression ? " UNION ALL " : e is DbIntersectExpression ? " INTERSECT " : " EXCEPT ";
                    var sql = "(" + Render(l) + ")" + op + "(" + Render(Rel(b.Right)) + ")";
                    var a = Alias();
                    return new Sel { From = "(" + sql + ") AS " + a, Shape = l.Shape.Map(i => a + "." + Q("c" + i)) };
                }
                case DbNewInstanceExpression n when n.Arguments.Count > 0:
                {
                    var rows = n.Arguments.Select(x => new Sel { From = "(SELECT 1) AS " + Alias(), Shape = Expr(x) }).ToList();
                    if (rows.Count == 1) return rows[0];
                    var a = Alias();
                    return new Sel { From = "(" + string.Join(" UNION ALL ", rows.Select(r => "(" + Render(r) + ")")) + ") AS " + a, Shape = rows[0].Shape.Map(i => a + "." + Q("c" + i)) };
                }
            }
            throw new NotSupportedException("EF6 PostgreSQL stand-in: relational " + e.ExpressionKind);
        }

        Sel JoinInput(DbExpressionBinding b, bool nullable)
        {
            var s = Bind(b, x => x.Plain && (!nullable || x.ColsOnly));
            s.OrderBy = null;
            return s;
        }

        static Sel Joined(string lv, Sel l, string kind, string rv, Sel r, string on) => new Sel
        {
            From = l.From + kind + (r.IsJoin ? "(" + r.From + ")" : r.From) + on, IsJoin = true,
            Shape = new Shape(new List<KeyValuePair<string, Shape>> { new KeyValuePair<string, Shape>(lv, l.Shape), new KeyValuePair<string, Shape>(rv, r.Shape) })
        };

        string S(DbExpression e) => Expr(e).Leaves().First();
        static Shape L(string sql) => new Shape(sql);

        Shape Expr(DbExpression e)
        {
            switch (e)
            {
                case DbVariableReferenceExpression v: return env[v.VariableName];
                case DbPropertyExpression p: return Expr(p.Instance)[p.Property.Name];
                case DbParameterReferenceExpression pr: return L("@" + pr.ParameterName);
                case DbConstantExpression c: return L(Const(c.Value, c.ResultType));
                case DbNullExpression nu: return L(nu.ResultType.EdmType is PrimitiveType ? "CAST(NULL AS " + TypeName(nu.ResultType) + ")" : "NULL");
                case DbNewInstanceExpression n when !(n.ResultType.EdmType is CollectionType):
                    return new Shape(Props(n.ResultType.EdmType).Zip(n.Arguments, (m, a) => new KeyValuePair<string, Shape>(m.Name, Expr(a))).ToList());
                case DbComparisonExpression cmp:
                {
                    var k = cmp.ExpressionKind;
                    var op = k == DbExpressionKind.Equals ? " = " : k == DbExpressionKind.NotEquals ? " <> " : k == DbExpressionKind.GreaterThan ? " > "
                        : k == DbExpressionKind.GreaterThanOrEquals ? " >= " : k == DbExpressionKind.LessThan ? " < " : " <= ";
                    return L("(" + S(cmp.Left) + op + S(cmp.Right) + ")");
                }
                case DbAndExpression a: return L("(" + S(a.Left) + " AND " + S(a.Right) + ")");
                case DbOrExpression o: return L("(" + S(o.Left) + " OR " + S(o.Right) + ")");
                case DbNotExpression n: return L("(NOT " + S(n.Argument) + ")");
                case DbIsNullExpression i: return L("(" + S(i.Argument) + " IS NULL)");
                case DbLikeExpression l:
                    return L("(" + S(l.Argument) + " LIKE " + S(l.Pattern) + (l.Escape is DbNullExpression ? "" : " ESCAPE " + S(l.Escape)) + ")");
                case DbCaseExpression c:
                    return L("CASE" + string.Concat(c.When.Select((w, i) => " WHEN " + S(w) + " THEN " + S(c.Then[i]))) + " ELSE " + S(c.Else) + " END");
                case DbCastExpression c: return L("CAST(" + S(c.Argument) + " AS " + TypeName(c.ResultType) + ")");
                case DbArithmeticExpression ar:
                {
                    if (ar.ExpressionKind == DbExpressionKind.UnaryMinus) return L("(-" + S(ar.Arguments[0]) + ")");
                    var k = ar.ExpressionKind;
                    var op = k == DbExpressionKind.Plus ? " + " : k == DbExpressionKind.Minus ? " - " : k == DbExpressionKind.Multiply ? " * " : k == DbExpressionKind.Divide ? " / " : " % ";
                    return L("(" + S(ar.Arguments[0]) + op + S(ar.Arguments[1]) + ")");
                }
                case DbInExpression ie: return L("(" + S(ie.Item) + " IN (" + string.Join(", ", ie.List.Select(S)) + "))");
                case DbIsEmptyExpression ie: return L("(NOT EXISTS (" + Render(Rel(ie.Argument)) + "))");
                case DbElementExpression el:
                {
                    var s = Rel(el.Argument);
                    var sql = Render(s);
                    if (s.Shape.Leaves().Count() == 1) return s.Shape.Map(i => "(" + sql + ")");
                    var a = Alias();
                    return s.Shape.Map(i => "(SELECT " + a + "." + Q("c" + i) + " FROM (" + sql + ") AS " + a + ")");
                }
                case DbFunctionExpression f: return L(Func(f));
            }
            throw new NotSupportedException("EF6 PostgreSQL stand-in: expression " + e.ExpressionKind);
        }

        string Param(object value, TypeUsage type)
        {
            var name = "pc" + Constants.Count;
            Constants.Add(Tuple.Create(name, type, value));
            return "@" + name;
        }

        /// <summary>
        /// Only bools and numbers are written inline here. Every other constant, including strings,
        /// becomes an extra parameter named pc0, pc1, ... and is collected in Constants for the
        /// command. The real provider writes such constants into the SQL text as literals.
        /// </summary>
        string Const(object v, TypeUsage t)
        {
            switch (v)
            {
                case bool b: return b ? "TRUE" : "FALSE";
                case int i: return i < 0 ? "(" + i.ToString(CI) + ")" : i.ToString(CI);
                case short _: case long _: case byte _: case decimal _: case double _: case float _:
                    return "CAST(" + Convert.ToString(v, CI) + " AS " + TypeName(t) + ")";
            }
            return Param(v, t);
        }

        string Agg(DbAggregate a)
        {
            var f = (DbFunctionAggregate)a;
            var arg = f.Arguments.Count == 0 ? "*" : Expr(f.Arguments[0]) is Shape x && x.Fields == null ? x.Sql : "*";
            return AggSql(f.Function.Name, (f.Distinct ? "DISTINCT " : "") + arg, a.ResultType);
        }

        static string AggSql(string name, string arg, TypeUsage result)
        {
            var fn = name == "Count" || name == "BigCount" ? "COUNT" : name == "Avg" ? "AVG" : name == "StDev" ? "stddev_samp" : name == "StDevP" ? "stddev_pop"
                : name == "Var" ? "var_samp" : name == "VarP" ? "var_pop" : name.ToUpperInvariant();
            return "CAST(" + fn + "(" + arg + ") AS " + TypeName(result) + ")";
        }

        string Func(DbFunctionExpression f)
        {
            var fn = f.Function;
            if (fn.AggregateAttribute && f.Arguments.Count == 1 && f.Arguments[0].ResultType.EdmType is CollectionType)
            {
                var sql = Render(Rel(f.Arguments[0]));
                var t = Alias();
                return "(SELECT " + AggSql(fn.Name, t + ".\"c0\"", f.ResultType) + " FROM (" + sql + ") AS " + t + ")";
            }
            var a = f.Arguments.Select(S).ToArray();
            if (fn.NamespaceName != "Edm") return fn.Name + "(" + string.Join(", ", a) + ")";
            string Part(string p) => "CAST(date_part('" + p + "', " + a[0] + ") AS int4)";
            string Add(string unit) => "(" + a[0] + " + " + a[1] + " * INTERVAL '1 " + unit + "')";
            switch (fn.Name)
            {
                case "Concat": return "(" + a[0] + " || " + a[1] + ")";
                case "Contains": return "(strpos(" + a[0] + ", " + a[1] + ") > 0)";
                case "StartsWith": return "(left(" + a[0] + ", length(" + a[1] + ")) = " + a[1] + ")";
                case "EndsWith": return "(right(" + a[0] + ", length(" + a[1] + ")) = " + a[1] + ")";
                case "IndexOf": return "strpos(" + a[1] + ", " + a[0] + ")";
                case "Length": return "char_length(" + a[0] + ")";
                case "Substring": return "substr(" + string.Join(", ", a) + ")";
                case "Left": case "Right": case "Replace": case "Reverse": case "Abs": case "Floor": case "Power":
                    return fn.Name.ToLowerInvariant() + "(" + string.Join(", ", a) + ")";
                case "ToLower": return "lower(" + a[0] + ")";
                case "ToUpper": return "upper(" + a[0] + ")";
                case "Trim": return "btrim(" + a[0] + ")";
                case "LTrim": return "ltrim(" + a[0] + ")";
                case "RTrim": return "rtrim(" + a[0] + ")";
                case "Ceiling": return "ceil(" + a[0] + ")";
                case "Round": return a.Length == 1 ? "round(" + a[0] + ")" : "round(CAST(" + a[0] + " AS numeric), " + a[1] + ")";
                case "Truncate": return "trunc(CAST(" + a[0] + " AS numeric), " + a[1] + ")";
                case "Year": case "Month": case "Day": case "Hour": case "Minute": return Part(fn.Name.ToLowerInvariant());
                case "Second": return "CAST(floor(date_part('second', " + a[0] + ")) AS int4)";
                case "DayOfYear": return Part("doy");
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                case "CurrentUtcDateTime": return "(now() AT TIME ZONE 'UTC')";
                case "CurrentDateTimeOffset": return "now()";
                case "TruncateTime": return "date_trunc('day', " + a[0] + ")";
                case "AddYears": return Add("year");
                case "AddMonths": return Add("month");
                case "AddDays": return Add("day");
                case "AddHours": return Add("hour");
                case "AddMinutes": return Add("minute");
                case "AddSeconds": return Add("second");
                case "DiffDays": return "(CAST(" + a[1] + " AS date) - CAST(" + a[0] + " AS date))";
                case "DiffMonths": return "CAST((date_part('year', " + a[1] + ") - date_part('year', " + a[0] + ")) * 12 + date_part('month', " + a[1] + ") - date_part('month', " + a[0] + ") AS int4)";
                case "DiffYears": return "CAST(date_part('year', " + a[1] + ") - date_part('year', " + a[0] + ") AS int4)";
                case "CreateDateTime": return "make_timestamp(" + string.Join(", ", a) + ")";
                case "NewGuid": return "gen_random_uuid()";
                case "BitwiseAnd": return "(" + a[0] + " & " + a[1] + ")";
                case "BitwiseOr": return "(" + a[0] + " | " + a[1] + ")";
                case "BitwiseXor": return "(" + a[0] + " # " + a[1] + ")";
                case "BitwiseNot": return "(~" + a[0] + ")";
            }
            throw new NotSupportedException("EF6 PostgreSQL stand-in: function Edm." + fn.Name);
        }

        public static string StoreName(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return "bool";
                case PrimitiveTypeKind.Byte: case PrimitiveTypeKind.SByte: case PrimitiveTypeKind.Int16: return "int2";
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Single: return "float4";
                case PrimitiveTypeKind.Double: return "float8";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.DateTimeOffset: return "timestamptz";
                case PrimitiveTypeKind.Binary: return "bytea";
                case PrimitiveTypeKind.Time: return "interval";
            }
            throw new NotSupportedException("EF6 PostgreSQL stand-in: type " + kind);
        }

        static string TypeName(TypeUsage t)
        {
            var p = (PrimitiveType)t.EdmType;
            return p.NamespaceName != "Edm" ? p.Name : StoreName(p.PrimitiveTypeKind);
        }

        public static NpgsqlDbType? DbTypeOf(TypeUsage t)
        {
            if (!(t.EdmType is PrimitiveType p)) return null;
            var store = p.NamespaceName != "Edm" ? p.Name : null;
            switch (p.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return NpgsqlDbType.Boolean;
                case PrimitiveTypeKind.Int16: return NpgsqlDbType.Smallint;
                case PrimitiveTypeKind.Int32: return NpgsqlDbType.Integer;
                case PrimitiveTypeKind.Int64: return NpgsqlDbType.Bigint;
                case PrimitiveTypeKind.Single: return NpgsqlDbType.Real;
                case PrimitiveTypeKind.Double: return NpgsqlDbType.Double;
                case PrimitiveTypeKind.Decimal: return NpgsqlDbType.Numeric;
                case PrimitiveTypeKind.String: return store == "varchar" ? NpgsqlDbType.Varchar : NpgsqlDbType.Text;
                case PrimitiveTypeKind.Guid: return NpgsqlDbType.Uuid;
                case PrimitiveTypeKind.DateTime: return store == "date" ? NpgsqlDbType.Date : NpgsqlDbType.Timestamp;
                case PrimitiveTypeKind.DateTimeOffset: return NpgsqlDbType.TimestampTz;
                case PrimitiveTypeKind.Binary: return NpgsqlDbType.Bytea;
            }
            return null;
        }
    }
}
