/*
 * Loads an Android manifest XML file, edits its permission, meta-data and push receiver entries in
 * memory, and writes the result back to the same path only when Save is called. Attribute reads
 * and writes go through the android namespace URI, so they act on android:name and android:value.
 * The constructor loads the document at once, so a missing or malformed file throws there.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class AndroidManifestWrapper
{
  private const String NAMESPACE_ANDROID_URI = "http://schemas.android.com/apk/res/android";
  private const String ELEMENT_USER_PERM = "uses-permission"; 

  private String _path;
  private XmlDocument _doc;

  public AndroidManifestWrapper(String path)
  {
    this._path = path;
    this._doc = new XmlDocument(); 
    // A null XmlResolver stops the loader from fetching external DTDs or entities.
    this._doc.XmlResolver = null;
    this._doc.Load(path);
  }

  public void AddUserPermission(String permission)
  {
    // There is no duplicate check: the element is appended as the last child of the root, so
    // adding the same permission twice yields two entries.
    XmlElement newElem = this._doc.CreateElement(ELEMENT_USER_PERM);
    newElem.SetAttribute("name", NAMESPACE_ANDROID_URI, permission);
    this._doc.DocumentElement.AppendChild(newElem);
  }

  public void RemoveUserPermission(String permission)
  {
    // GetElementsByTagName searches all descendants of the root, not only its direct children.
    XmlNodeList nodeList = this._doc.DocumentElement.GetElementsByTagName(ELEMENT_USER_PERM);
    // The list is live, so the matches are walked on a copy while they are removed.
    foreach (XmlNode node in new List<XmlNode>(System.Linq.Enumerable.Cast<XmlNode>(nodeList)))
    {
      XmlElement el = (XmlElement)node;
      if (el.GetAttribute("name", NAMESPACE_ANDROID_URI) == permission)
      {
        node.ParentNode.RemoveChild(node);
      }
    }
  } 

  public void SetGoogleAppID(String googleAppID)
  {
    String googlePlayAppIDKey = "com.google.android.gms.games.APP_ID";
    String googleDriveAppIDKey = "com.google.android.gms.appstate.APP_ID";

    XmlNodeList nodes = this._doc.DocumentElement.GetElementsByTagName("meta-data");
    foreach(XmlNode node in nodes)
    {
      XmlElement el = (XmlElement)node;
      String name = el.GetAttribute("name", NAMESPACE_ANDROID_URI);
      // Both the games and the appstate keys get the same ID; other meta-data entries are left as
      // they are.
      if (name == googlePlayAppIDKey || name == googleDriveAppIDKey)
      {
        el.SetAttribute("value", NAMESPACE_ANDROID_URI, "\\ " + googleAppID); 
      }
    }
  }

  public void SetPushBundleID(String bundleID)
  {
    XmlNodeList nodes = this._doc.DocumentElement.GetElementsByTagName("receiver");
    foreach(XmlNode node in nodes)
    {
      XmlElement el = (XmlElement)node;
      if (el.GetAttribute("name", NAMESPACE_ANDROID_URI) == "com.google.android.gms.gcm.GcmReceiver")
      {
        var intentFilterCategoryNodes = new List<XmlNode>(); 
        // Collects only category elements that are direct children of intent-filter elements that
        // are themselves direct children of the matching receiver; each gets its name replaced by
        // the bundle ID.
        this.FindNodesWithAncestors(new string[]{ "intent-filter", "category" }, node, intentFilterCategoryNodes);

        foreach (var intentFilterCategoryNode in intentFilterCategoryNodes)
        {
          XmlElement categoryElement = (XmlElement)intentFilterCategoryNode;
          categoryElement.SetAttribute("name", NAMESPACE_ANDROID_URI, bundleID);
        }
      }
    }

    // Any permission or uses-permission whose name contains this suffix is renamed to the bundle
    // ID plus the suffix, e.g. bundle x.y gives x.y.permission.C2D_MESSAGE.
    var c2dmPermission = ".permission.C2D_MESSAGE";
    // edit permission & permission.uses.permission
    nodes = this._doc.DocumentElement.GetElementsByTagName("permission");
    foreach(XmlNode node in nodes)
    {
      XmlElement el = (XmlElement)node;
      string permissionInst = el.GetAttribute("name", NAMESPACE_ANDROID_URI);
      if (permissionInst.Contains(c2dmPermission))
      {
        el.SetAttribute("name", NAMESPACE_ANDROID_URI, bundleID + c2dmPermission);
      }
    }

    nodes = this._doc.DocumentElement.GetElementsByTagName("uses-permission");
    foreach(XmlNode node in nodes)
    {
      XmlElement el = (XmlElement)node;
      string permissionInst = el.GetAttribute("name", NAMESPACE_ANDROID_URI);
      if (permissionInst.Contains(c2dmPermission))
      {
        el.SetAttribute("name", NAMESPACE_ANDROID_URI, bundleID + c2dmPermission);
      }
    }

  }

  /// <summary>
  /// Walks the path in ancestors one level per call, matching children by Name; at the last entry
  /// each matching child is added to nodeList. E.g. {"intent-filter", "category"} recurses into
  /// each intent-filter child with {"category"}. An empty path adds nothing.
  /// </summary>
  private void FindNodesWithAncestors(string[] ancestors, XmlNode parent, List<XmlNode> nodeList)
  {
    if (ancestors.Length <= 0)
      return;

    foreach (XmlNode child in parent.ChildNodes)
    {
      if (child.Name != ancestors[0]) 
        continue;

      if (ancestors.Length == 1) 
      {
        nodeList.Add(child);
      }
      else
      {
        var inheritedAncestors = new string[ancestors.Length - 1];

        for (int i = 0; i < inheritedAncestors.Length; ++i)
          inheritedAncestors[i] = ancestors[i + 1];

        FindNodesWithAncestors(inheritedAncestors, child, nodeList);
      }
    }
  }

  public void Save()
  {
    // Overwrites the file the wrapper was constructed with.
    this._doc.Save (this._path);
  }
}
