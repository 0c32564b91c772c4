namespace WELRIFEN
{
    /// <summary>
    /// One connection of a transport provider, as its callback sees it. The user keeps its own
    /// object on the link with SetData.
    /// </summary>
    internal interface ILink
    {
        void SetData(object linkContext);
        object GetData();
        string GetLocalAddress();
        string GetRemoteAddress();
    }
}
