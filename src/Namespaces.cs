// Namespaces that the first commit's files import and that hold nothing yet.

namespace Melvanex.ExTool { }
namespace Melvanex.ExEngine { }
namespace Melvanex.ExPageControls { }
