// Namespaces that files import with using directives but that hold no types.

namespace Melvanex.ExTool { }
namespace Melvanex.ExEngine { }
namespace Melvanex.ExAppEngine { }
namespace Melvanex.ExCommon { }
namespace Melvanex.ExComms { }
namespace Melvanex.ExComms.Net { }
namespace Melvanex.ExComms.Serial { }
namespace Melvanex.ExCommunication { }
namespace Melvanex.ExForms.Comms { }
namespace Melvanex.ExGeometric { }
namespace Melvanex.ExLists { }
namespace Melvanex.ExMath { }
namespace Melvanex.ExMenus { }
namespace Melvanex.ExParameters { }
namespace Melvanex.ExSerialization { }
namespace Melvanex.ExTagLists { }
namespace Melvanex.ExTags { }
namespace Melvanex.ExThemes { }
namespace Melvanex.Support { }
namespace Melvanex.Tools { }
