/*
 * Gives scene code a single lazily created download component and passes download events on to one
 * registered state delegate. The first read of instance makes a new GameObject and adds the
 * component to it. Later reads return the same object. Events reach the delegate through
 * OnFileDownloaded and OnDownloadComplete. DownloadScene starts a coroutine on this component that
 * waits one frame and ends without invoking the callback it was given.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logger = Flush.Components.Logger;

public class BundleDownloader : MonoBehaviour
{
    /// <summary>
    /// Stays null until instance is first read.
    /// </summary>
    private static BundleDownloader s_instance = null;

    public enum DOWNLOAD_STATE
    {
        FILE_DOWNLOADED,
        DOWNLOAD_COMPLETED,
        FILE_DOWNLOADING,
        DOWNLOAD_FAILED,
        DOWNLOAD_CANCELED
    }
    /// <summary>
    /// Holds one listener only: SetDownloadStateDelegate replaces any earlier delegate instead of
    /// adding to it.
    /// </summary>
    private DownloadStateDelegate m_downloadStateDelegate;

    public delegate void DownloadStateDelegate(DOWNLOAD_STATE state, WWW w, string str);
    public delegate void DownloadSceneStateDelegate(DOWNLOAD_STATE state, float progress);

    public static BundleDownloader instance
    {
        get
        {
            // Unity overloads == for its objects, so a destroyed instance also tests as null and
            // causes a new GameObject to be created.
            if (null == s_instance)
            {
                GameObject go = new GameObject();
                s_instance = go.AddComponent<BundleDownloader>();
            }
            return s_instance;
        }
    }

    public void DownloadMul(string mulFileName)
    {
    }

    public void SetDownloadStateDelegate(DownloadStateDelegate del)
    {
        m_downloadStateDelegate = del;
    }

    private void OnDownloadComplete(WWW w)
    {
        Logger.Log("BundleManager.OnDownloadComplete");
        // With no delegate registered, the event is dropped without notice.
        if (m_downloadStateDelegate != null)
        {
            m_downloadStateDelegate(DOWNLOAD_STATE.DOWNLOAD_COMPLETED, w, null);
        }
    }
    
	private void OnFileDownloaded(string asset, object cache)
    {
        Logger.Log("BundleManager.OnFileDownloaded " + asset);
        // The cache argument is cast to WWW, so passing any other type throws
        // InvalidCastException.
        DebugLog.Print(((WWW)cache).url);
        if(m_downloadStateDelegate != null)
        {
            // File events pass the asset name in str and null for the WWW, while the completion
            // event passes the WWW and a null string.
            m_downloadStateDelegate(DOWNLOAD_STATE.FILE_DOWNLOADED, null, asset);
        }
    }

    private void OnError()
    {
    }

    public void DownloadScene(string path, DownloadSceneStateDelegate downloadDelegate)
    {
        // The coroutine runs on this component, so it stops if the component's GameObject is
        // deactivated or destroyed.
        StartCoroutine(DownloadSceneBundle(path, downloadDelegate));
    }

    private IEnumerator DownloadSceneBundle(string path, DownloadSceneStateDelegate downloadDelegate)
    {
        yield return null;
    }
}
