// Stand-in for the casino wrapper host: namespaces of the wrapper that the game's files import in `using` lines
// but from which they use no type. Each gets one internal placeholder so the `using` compiles.

namespace Melnomex.Client.Core.Slots.Results { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.Core.RTP { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.Core.Promotion { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.Data.Zeus.Chats { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.Data.Zeus.Games { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.Data.Zeus.Players { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.Data.Zeus.Wallets { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.DataAccess.Http.V1140.Responses { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.Gui.Components { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.Gui.MessageBox { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.Managers { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.Models.Connections { internal static class NamespacePlaceholder { } }
namespace Melnomex.Client.Utils.Logger { internal static class NamespacePlaceholder { } }
