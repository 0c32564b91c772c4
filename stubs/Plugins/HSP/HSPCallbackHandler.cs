// Stand-in for the HSP SDK's callback registry (NE.Hsp.HSPCallbackHandler): keeps a callback under the index that
// the native side reports its answer against. See README.md.
using System.Collections.Generic;

namespace NE.Hsp
{
	public static class HSPCallbackHandler
	{
		static readonly Dictionary<int, object> callbacks = new Dictionary<int, object>();
		static int last;

		public static int RegisterCallback(object callback)
		{
			lock (callbacks)
			{
				callbacks[++last] = callback;
				return last;
			}
		}
	}
}
