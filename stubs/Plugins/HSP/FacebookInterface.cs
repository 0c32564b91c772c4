// Stand-in for the HSP SDK's Facebook adapter contract (Talvovik.Social.FacebookInterface): what HspCoreImpl asks of
// its Facebook adapter; the project's FacebookImplementation fulfils it. See README.md.
using System;

namespace Talvovik.Social
{
	public abstract class FacebookInterface
	{
		public abstract bool HasFacebookAdapter();
		public abstract string FBAccessToken { get; }
		public abstract void FBInit(Action onInitCompleted);
		public abstract void FBLogin(Action<bool, string> callback);
		public abstract void FBLogout();
		public abstract void FBCanvasPay(string productUrl, string requestId, Action<string, string> action);
	}
}
