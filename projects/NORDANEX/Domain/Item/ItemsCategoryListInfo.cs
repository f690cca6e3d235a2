/*
 * Maps one category record to the XML elements id, name, pid and created.
 */
using System;
using System.Xml.Serialization;

namespace NORDANEX.Domain.Item
{
    [Serializable]
    public class ItemsCategoryListInfo : MObject
    {
        private long id;
        private string name;
        private long pid;
        private string created;

        [XmlElement("id")]
        public long Id { get => id; set => id = value; }

        [XmlElement("name")]
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// Pid is a plain long, so a missing pid element leaves it at 0.
        /// </summary>
        [XmlElement("pid")]
        public long Pid { get => pid; set => pid = value; }

        /// <summary>
        /// Created stays a raw string, and no date parsing happens here.
        /// </summary>
        [XmlElement("created")]
        public string Created { get => created; set => created = value; }
    }
}
