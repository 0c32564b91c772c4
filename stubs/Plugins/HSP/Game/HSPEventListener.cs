// Stand-in for the HSP SDK's listener registry (NE.Hsp.HSPEventListener): the listeners that the C# layer adds and
// removes. HspNativeBridge calls the login and logout ones around each sign-in and sign-out; the native side sends no
// pushes, messages or packets, so those listeners hear nothing. Built into Assembly-CSharp. See README.md.
using System.Collections.Generic;

namespace NE.Hsp
{
	public static class HSPEventListener
	{
		public static readonly HashSet<HSPCore.HSPBeforeLoginListener> sReceiveBeforeLoginListenerSet = new HashSet<HSPCore.HSPBeforeLoginListener>();
		public static readonly HashSet<HSPCore.HSPBeforeLogoutListener> sReceiveBeforeLogoutListenerSet = new HashSet<HSPCore.HSPBeforeLogoutListener>();
		public static readonly List<HSPCore.HSPAfterLoginListener> afterLoginListenerList = new List<HSPCore.HSPAfterLoginListener>();
		public static readonly List<HSPCore.HSPAfterLogoutListener> afterLogoutListenerList = new List<HSPCore.HSPAfterLogoutListener>();
		public static readonly HashSet<HSPCore.HSPBeforeResetAccountListener> sReceiveBeforeResetAccountListenerSet = new HashSet<HSPCore.HSPBeforeResetAccountListener>();
		public static readonly List<HSPCore.HSPAfterResetAccountListener> afterResetAccountListenerList = new List<HSPCore.HSPAfterResetAccountListener>();
		public static readonly HashSet<HSPCore.HSPBeforeMappingToAccountListener> sReceiveBeforeMappingToAccountListenerSet = new HashSet<HSPCore.HSPBeforeMappingToAccountListener>();
		public static readonly List<HSPCore.HSPAfterMappingToAccountListener> afterMappingToAccountListenerList = new List<HSPCore.HSPAfterMappingToAccountListener>();
		public static readonly HashSet<HSPMessage.HSPReceivePushNotificationListener> sReceivePushNotificationListenerSet = new HashSet<HSPMessage.HSPReceivePushNotificationListener>();
		public static readonly HashSet<HSPMessage.HSPReceiveMessageListener> sReceiveMessageListenerSet = new HashSet<HSPMessage.HSPReceiveMessageListener>();
		public static readonly HashSet<HSPMessage.HSPReceivePacketListener> sReceivePacketListenerSet = new HashSet<HSPMessage.HSPReceivePacketListener>();
	}
}
