namespace ConfigsParser
{
    /// <summary>
    /// Типы JSON-ов
    /// </summary>
    public enum TypeJson
    {
        /// <summary>
        /// Json с общей информацией для проекта
        /// </summary>
        ProjectInfo,
        /// <summary>
        /// Json с информацией для билда
        /// </summary>
        BuildParams
    }
}
