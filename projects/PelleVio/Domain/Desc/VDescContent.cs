/*
 * Holds rich description content as plain XML-serializable data: VDescContent keeps a list of
 * DetailContent blocks, and each block has string fields for text, type, pos, faceurl, video type
 * and url. Every field stays a string, so nothing here parses or checks values; callers read and
 * interpret them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PelleVio.Domain.Desc
{
    public class VDescContent
    {

        private IList<DetailContent> detailContent;

        /// <summary>
        /// The wrapper element and each item element are both named detail_content, so the XML
        /// nests detail_content entries inside one outer detail_content element.
        /// </summary>
        [XmlArray("detail_content")]
        [XmlArrayItem("detail_content")]
        public IList<DetailContent> DetailContentList
        {
            get { return detailContent; }
            set { detailContent = value; }
        }
    }

    public class DetailContent
    {
        private string text;
        private string type;
        private string pos;
        private string faceurl;
        private string videoType;
        private string url;

        [XmlElement("text")]
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        [XmlElement("type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        [XmlElement("pos")]
        public string Pos
        {
            get { return pos; }
            set { pos = value; }
        }

        [XmlElement("faceurl")]
        public string Faceurl
        {
            get { return faceurl; }
            set { faceurl = value; }
        }

        [XmlElement("video_type")]
        public string VideoType
        {
            get { return videoType; }
            set { videoType = value; }
        }

        [XmlElement("url")]
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
    }
}
