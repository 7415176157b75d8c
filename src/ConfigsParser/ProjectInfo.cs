namespace ConfigsParser
{
    /// <summary>
    /// Информация о проекте, общая для всех билдов
    /// </summary>
    public class ProjectInfo
    {
        public string[] availableLanguages;
    }
}
