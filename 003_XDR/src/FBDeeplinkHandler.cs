using UnityEngine;
using UnityEngine.UI; //required for UI system
using Facebook.Unity;


public class FBDeeplinkHandler : MonoBehaviour {
	
	void Start () 
	{
		init();
	}
	
	/// <summary>
	/// Does nothing if the SDK is already initialised, and then initCompleteDelegate is never
	/// called.
	/// </summary>
	public static void init(System.Action initCompleteDelegate = null) {

		if (!FB.IsInitialized) {
			DebugLog.Print ("!!!!FB.Init()!!!!");
			// Initialize the Facebook SDK
			//Invoke to trigger to FB SDK initialization
			FB.Init(InitDelegate: 
			        () =>{
				DebugLog.Print("FB.Init() Completed!");
				//Run this method when the FB.Init() completes.
				//Section that needs to run after activating the Unity SDK is called in this block
				FB.ActivateApp();
				
				FB.GetAppLink (DeepLinkCallback);
				
				if (initCompleteDelegate != null) {
					initCompleteDelegate();
				}
			}, 
			
			        HideUnityDelegate: null, 
			        
			        cookie: null
			        );
		
		}
		
	}
	
	// Check to see if Deeplink is available as part of the launch. 
	public static void DeepLinkCallback(IAppLinkResult result) {
		if (
			(result.Url != null)&&
			(result.Url.CompareTo(string.Empty)!=0)
			)
		{
			string[] values = result.Url.Split(new char[] {'?'} );
			if(values.Length == 2)
			{
				values = values[1].Split(new char[] {'='} );
				if(values.Length >= 2)
				{
					GlobalData.deeplinkCouponCode = values[1];
				}
			}
		}
	}
}
