/*
 * Holds one friend entry shared by the invite and recommend lists.
 */
using System;

public class FriendItemData
{
    public string id;
    public string name;
    public string photoURL;
    public Int64 sno;
    public bool selected;
}
