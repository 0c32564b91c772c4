/*
 * Static Twitter entry points that each forward one request to HspNativeBridge.TwitterCall,
 * passing an integer that selects the operation, then the caller's callback object, then the
 * request arguments in the order they were given. Each nested interface is the callback shape for
 * one call: it receives an HSPResult and, for the request methods, the returned name, friend ids
 * or friend details. The screenshot variants first ask Unity to capture the screen to a fixed file
 * name and only then make the bridge call, so the capture request is always issued before the feed
 * request.
 */
using System;
using System.Collections.Generic;
using NE.Hsp;

/// <summary>
/// Marked obsolete, so any code using this class compiles with a warning carrying this message.
/// </summary>
[Obsolete("HSPTwitter is deprecated")]
public class HSPTwitter
{
    public interface HSPTwitterLoginCB {
        void OnLogin(HSPResult result);
    }
    public interface HSPTwitterLogoutCB {
        void OnLogout(HSPResult result);
    }
    public interface HSPTwitterVerifyAuthenticationCB {
        void OnAuthenticationVerify(HSPResult result);
    }
    public interface HSPTwitterFeedCB {
        void OnFeed(HSPResult result);
    }
    public interface HSPTwitterFeedScreenShotCB {
        void OnFeed(HSPResult result);
    }
    public interface HSPTwitterFeedImageCB {
        void OnFeed(HSPResult result);
    }
    public interface HSPTwitterFeedByUICB{
        void OnFeed(HSPResult result);
    }
    public interface HSPTwitterFeedScreenShotByUICB{
        void OnFeed(HSPResult result);
    }
    public interface HSPTwitterFeedImageByUICB{
        void OnFeed(HSPResult result);
    }
    public interface HSPTwitterRequestUserNameCB{
        void OnUserNameReceive(string name, HSPResult result);
    }
    public interface HSPTwitterRequestFriendListCB{
        void OnFriendListReceive(List<long> friendIds, HSPResult result);
    }
    public interface HSPTwitterRequestFriendInfosCB{
        void OnFriendInfosReceive(List<long> idArray, List<string> nameArray, List<string> imageUrlArray  , HSPResult result);
    }
    /// <summary>
    /// force is passed to the native side unchanged as the only argument after the callback; how it
    /// is interpreted is decided there.
    /// </summary>
    public static void Login(bool force,  HSPTwitterLoginCB callback){
        HspNativeBridge.TwitterCall(0, callback, force);
    }
    public static void Logout( HSPTwitterLogoutCB callback){
        HspNativeBridge.TwitterCall(1, callback);
    }
    public static void VerifyAuthentication(HSPTwitterVerifyAuthenticationCB callback){
        HspNativeBridge.TwitterCall(2, callback);
    }
    public static void Feed(bool doAuthentication, string message , HSPTwitterFeedCB callback){
        HspNativeBridge.TwitterCall(3, callback, doAuthentication, message);
    }
    public static void FeedScreenShot(bool doAuthentication, string message, HSPTwitterFeedScreenShotCB callback){
        // Captures to a fixed relative file name, so each screenshot feed overwrites the previous
        // capture; the path is not among the arguments passed to the bridge below.
        UnityEngine.Application.CaptureScreenshot("twitterScreenShot.png");
        HspNativeBridge.TwitterCall(4, callback, doAuthentication, message);
    }
    public static void FeedImage(bool doAuthentication, string message, string imagePath, HSPTwitterFeedScreenShotCB callback){
        // Unlike the screenshot variants, the image comes from the caller-supplied imagePath,
        // forwarded as the last argument with no capture step.
        HspNativeBridge.TwitterCall(5, callback, doAuthentication, message, imagePath);
    }
    public static void FeedByUI(bool doAuthentication, string message , HSPTwitterFeedByUICB callback){
        HspNativeBridge.TwitterCall(6, callback, doAuthentication, message);
    }
    public static void FeedScreenShotByUI(bool doAuthentication, string message , HSPTwitterFeedScreenShotByUICB callback){
        UnityEngine.Application.CaptureScreenshot("twitterScreenShot.png");
        HspNativeBridge.TwitterCall(7, callback, doAuthentication, message);
    }
    public static void FeedImageByUI(bool doAuthentication, string message, string imagePath , HSPTwitterFeedScreenShotByUICB callback){
        HspNativeBridge.TwitterCall(8, callback, doAuthentication, message, imagePath);
    }
    public static void RequestUserName(string idCode, HSPTwitterRequestUserNameCB callback){
        HspNativeBridge.TwitterCall(9, callback, idCode);
    }
    public static void RequestFriendList(string idCode, HSPTwitterRequestFriendListCB callback){
        HspNativeBridge.TwitterCall(10, callback, idCode);
    }
    /// <summary>
    /// The whole id list is forwarded as a single argument; nothing here checks it for null or
    /// empty.
    /// </summary>
    public static void RequestFriendInfos(List<long> idCodes, HSPTwitterRequestFriendInfosCB callback){
        HspNativeBridge.TwitterCall(11, callback, idCodes);
    }
}
