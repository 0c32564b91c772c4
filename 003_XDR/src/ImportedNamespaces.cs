// Namespaces that files of the first commit import and take nothing from: each stands here empty so
// that the import resolves.
namespace Holder { }
namespace Classes { }
namespace XDR.Translator.Wrapper { }
