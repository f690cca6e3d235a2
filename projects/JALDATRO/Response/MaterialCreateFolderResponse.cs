/*
 * Reads a created folder's id, name, parent id and type from data. All four are strings, and with
 * no JsonProperty, the keys are matched by property name.
 */
using JALDATRO.Common;

namespace JALDATRO.Response
{
    public class MaterialCreateFolderResponse : MELLEDORResponse
    {

        public MaterialCreateFolderData data { get; set; }

    }

    public class MaterialCreateFolderData
    {
        public string folder_id { get; set; }

        public string name { get; set; }

        public string parent_folder_id { get; set; }

        public string type { get; set; }
    }
}
