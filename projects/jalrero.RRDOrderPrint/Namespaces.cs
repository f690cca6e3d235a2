// A namespace that this tool's Dao imports with a using directive but takes no type from: declared empty here
// so that the directive resolves without the e-waybill module (an empty declaration adds nothing to the program and is not seen by other assemblies).

namespace Jalrero.OrderCommon.DzmdInfo.Dao { }
