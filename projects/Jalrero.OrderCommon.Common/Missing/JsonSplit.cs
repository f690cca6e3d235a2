// Jalrero.OrderCommon.Common.Extension.JsonSplit: reads the replies of the print components, written from its callers (StringExtension).
// A component may send several JSON messages in one reply; this splits them and takes the one the caller asks for.
using System.Collections.Generic;
using System.Text;
using Jalrero.OrderCommon.Common.DbEntity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Jalrero.OrderCommon.Common.Extension
{
    public static class JsonSplit
    {
        /// <summary>Whether the text is one whole JSON object.</summary>
        public static bool IsJson(string value)
        {
            if (string.IsNullOrEmpty(value) || !value.Trim().StartsWith("{"))
                return false;
            try
            {
                JObject.Parse(value);
                return true;
            }
            catch (JsonReaderException)
            {
                return false;
            }
        }

        /// <summary>The JSON objects that stand one after another in the text.</summary>
        public static IList<string> Split(string value)
        {
            var list = new List<string>();
            if (string.IsNullOrEmpty(value))
                return list;
            int depth = 0, start = -1;
            bool inString = false, escaped = false;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (inString)
                {
                    if (escaped) escaped = false;
                    else if (c == '\\') escaped = true;
                    else if (c == '"') inString = false;
                    continue;
                }
                if (c == '"') inString = true;
                else if (c == '{')
                {
                    if (depth++ == 0) start = i;
                }
                else if (c == '}' && depth > 0 && --depth == 0)
                {
                    list.Add(value.Substring(start, i - start + 1));
                }
            }
            return list;
        }

        /// <summary>The reply to a print submit (the message that carries the task id).</summary>
        public static PrintSubmitResultEntity GetReturnPrintSubmitResult(string value)
        {
            return Find<PrintSubmitResultEntity>(value, m => !string.IsNullOrEmpty(m.TaskId));
        }

        /// <summary>The print status of a task (the message that carries the task's status).</summary>
        public static PrintResultEntity GetReTurnPrintStatus(string value)
        {
            return Find<PrintResultEntity>(value, m => !string.IsNullOrEmpty(m.TaskStatus) || m.PrintStatus != null);
        }

        private static T Find<T>(string value, System.Func<T, bool> wanted) where T : class
        {
            T last = null;
            foreach (string part in Split(value))
            {
                T model;
                try
                {
                    model = JsonConvert.DeserializeObject<T>(part);
                }
                catch (JsonException)
                {
                    continue;
                }
                if (model == null)
                    continue;
                if (wanted(model))
                    return model;
                last = model;
            }
            return last;
        }
    }
}
