// A namespace that this tool's files import with a using directive but take no type from: declared empty here
// so that the directive resolves (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace jalrero.BELTETRAOrderPrint.DbEntity.Enum { }
