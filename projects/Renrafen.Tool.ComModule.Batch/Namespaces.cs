// Namespaces that this module's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.Tool.ComModule.Batch.DelegateResource { }

namespace Renrafen.Tool.ComModule.Batch.Entity { }

namespace Renrafen.Tool.ComModule.Batch.DbEntity { }

namespace Renrafen.Tool.Common { }
