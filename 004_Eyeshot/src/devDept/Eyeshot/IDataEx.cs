namespace devDept.Eyeshot
{
    /// <summary>Information for non-exploded xrefs</summary>
    public interface IDataEx
    {
        /// <summary>Xref name</summary>
        string XRefName { get; }
    }
}
