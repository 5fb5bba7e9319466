namespace FluffyUnderware.DevTools
{
    /// <summary>
    /// Grouping Interface
    /// </summary>
    public interface IDTGroupParsingAttribute
    {
        /// <summary>
        /// The grouping path:
        /// If two attributes share the same path, they are grouped together
        /// </summary>
        string Path { get; }
    }
}
