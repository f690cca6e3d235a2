// Renrafen.DataUtil: the SQL Server CE functions NEWID(), GETDATE() and DATEADD() that the order modules' SQL calls, on SQLite (a new GUID for each row;
// the local time now; a date moved by a number of months, the date part the SQL uses, written as SQLite keeps dates).
using System;
using System.Globalization;
using System.Data.SQLite;

namespace Renrafen.DataUtil
{
    [SQLiteFunction(Name = "NEWID", Arguments = 0, FuncType = FunctionType.Scalar)]
    public class NewIdFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return Guid.NewGuid().ToString();
        }
    }

    [SQLiteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
    public class GetDateFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }

    [SQLiteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
    public class DateAddFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[2] == null || args[2] is DBNull)
            {
                return null;
            }
            DateTime date = Convert.ToDateTime(args[2], CultureInfo.InvariantCulture);
            string part = Convert.ToString(args[0]).ToLowerInvariant();
            if (part != "m" && part != "mm" && part != "month")
            {
                throw new NotSupportedException("dateadd " + part);
            }
            return date.AddMonths(Convert.ToInt32(args[1])).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
