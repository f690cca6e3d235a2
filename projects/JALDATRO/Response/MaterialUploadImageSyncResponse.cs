/*
 * Reads an uploaded image's data: audit_status, byte_url, folder_id, material_id and is_new. All
 * are strings, even is_new, so no boolean parsing happens here.
 */
using JALDATRO.Common;

namespace JALDATRO.Response
{
    public class MaterialUploadImageSyncResponse : MELLEDORResponse
    {
        public MaterialUploadImageSync data { get; set; }
    }

    public class MaterialUploadImageSync
    {
        public string audit_status { get; set; }

        public string byte_url { get; set; }

        public string folder_id { get; set; }

        public string is_new { get; set; }

        public string material_id { get; set; }
    }
}
