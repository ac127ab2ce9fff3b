// Stand-ins for the ArabicSupport and TextureUtil plug-ins: the scripts only name their
// namespaces in using directives, so each is left empty.
namespace ArabicSupport { }

namespace TextureUtil { }
