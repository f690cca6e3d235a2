// JsonClassDic: the JSON-to-entity helper that the older OBLALIA requests call (in no part).
using System;
using Newtonsoft.Json;

namespace OBLALIA
{
    public static class JsonClassDic
    {
        public static object JsonStringToEntity(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }
    }
}
