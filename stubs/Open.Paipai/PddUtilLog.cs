// Open.Paipai.Util.Log: stand-in for the Paipai SDK's log helper that the order tools' Daos call (Log.WriteLog); it traces the line.
namespace Open.Paipai.Util
{
    public static class Log
    {
        public static void WriteLog(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }
}
