// Namespaces that this module's files import with a using directive but take no type from: declared empty here
// so that those directives resolve (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Renrafen.Tool.ComModule.UploadItemStep.IView { }
namespace Renrafen.Tool.ComModule.UploadItemStep.DaoFactory { }
namespace Renrafen.Tool.ComModule.ItemCheck.DbEntity.ItemCategary { }
