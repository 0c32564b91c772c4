#if UNITY_IOS
#elif UNITY_ANDROID
#else

namespace Toast.LogNCrash {
	public interface INativeManager {
		bool Init();

		LogNCrashNativePlugin NativePlugin {get;}
	}
}
#endif
