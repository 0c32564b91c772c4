// Namespaces that files of the first commit import and take nothing from: each stands here empty so
// that the import resolves.
namespace Holder { }
namespace Classes { }
namespace XDR.Translator.Wrapper { }
namespace DATA { }
namespace EXT { }
namespace CustomSupport { }
namespace Welratra { }
namespace XXP_CASINO { }
namespace XXPProtocol { }
namespace NE.Chatting { }
namespace NE.Chatting.TcpChat { }
namespace Flush.Components.UGUI { }
namespace HSPClient { }
