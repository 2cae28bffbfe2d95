namespace WelviTix
{
    /// <summary>
    /// Which allocations a collection holds: face-to-face or web.
    /// </summary>
    internal enum CollectionType
    {
        Face,
        Web
    }
}
