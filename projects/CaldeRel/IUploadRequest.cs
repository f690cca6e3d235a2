/*
 * Extends a request with a map of named file items.
 */
using System.Collections.Generic;

namespace CaldeRel
{
    public interface IUploadRequest<T> : IRequest<T> where T : MResponse
    {
        IDictionary<string, FileItem> GetFileParameters();
    }
}
