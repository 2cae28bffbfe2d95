namespace WelviTix
{
    /// <summary>
    /// Which allocations a collection holds: face-to-face or web. QuotaQuestion names them
    /// AllocatedForFace and AllocatedForWeb, QuotaAllocation Face and Web; both names mean the same.
    /// </summary>
    internal enum CollectionType
    {
        Face,
        Web,
        AllocatedForFace = Face,
        AllocatedForWeb = Web
    }
}
