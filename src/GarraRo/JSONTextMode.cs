namespace GarraRo 
{
    /// <summary>
    /// It tells how to represent JSON object in text
    /// </summary>
    public enum JSONTextMode {
        /// <summary>
        /// Represents JSON in the compact form
        /// </summary>
        Compact,
        /// <summary>
        /// Makes JSON text indended. May be easier to read. Also increases the size of JSON text.
        /// </summary>
        Indent
    }
}
