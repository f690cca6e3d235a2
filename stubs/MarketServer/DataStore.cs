// Stand-in for the marketplaces' and couriers' servers: their data, one JSON file per platform and kind (<data folder>/<platform>/<kind>.json), read per request.
using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    public class DataStore
    {
        private readonly string _folder;

        public DataStore(string folder)
        {
            _folder = Path.GetFullPath(folder);
        }

        public string Folder { get { return _folder; } }

        /// <summary>
        /// One lock for every change: a handler reads, changes and writes back inside it.
        /// </summary>
        public object Sync { get; } = new object();

        /// <summary>
        /// The file's JSON, or a new empty array/object (as the kind holds) when the file is not there.
        /// </summary>
        public T Load<T>(string platform, string kind) where T : JToken, new()
        {
            string file = FileOf(platform, kind);
            if (!File.Exists(file))
            {
                return new T();
            }
            T data = JToken.Parse(File.ReadAllText(file, Encoding.UTF8)) as T;
            if (data == null)
            {
                throw new InvalidDataException(file + " holds no JSON " + typeof(T).Name);
            }
            return data;
        }

        public void Save(string platform, string kind, JToken data)
        {
            string file = FileOf(platform, kind);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, data.ToString(Formatting.Indented), new UTF8Encoding(false));
        }

        private string FileOf(string platform, string kind)
        {
            return Path.Combine(_folder, platform, kind + ".json");
        }
    }
}
