using UnityEngine;

namespace ConfigsParser
{
    /// <summary>
    /// Настройки парсера: вывод в лог и самоуничтожение объекта парсера после работы
    /// </summary>
    public static class ParserTweeker
    {
        public static bool _shallDestroy = true;
        public static float _timeToDestroy = 1f;

        public static void Log(string message)
        {
            Debug.Log("[Parser] " + message);
        }
    }
}
