// Renrafen.DataUtil: the SQL Server CE functions NEWID() and GETDATE() that the order modules' SQL calls, on SQLite (a new GUID for each row; the local time now).
using System;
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
}
