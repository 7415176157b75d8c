namespace AnalytiAll
{
    /// <summary> Represents a method that handles event that has no extra data.</summary>
    public delegate void EmptyEventHandler();
}
