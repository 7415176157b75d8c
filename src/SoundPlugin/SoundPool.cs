/*
 * Keeps reusable instances of the listed prefabs, with objectsList and stateList holding, at the
 * same index, each instance and whether it is handed out. CreateObj reuses the first inactive
 * instance whose name matches, or instantiates a new one; DestroyObj only deactivates it, either
 * now or after a delay. Awake makes the first pool to wake a persistent singleton and prewarms it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace SoundPlugin
{
    public class SoundPool : MonoBehaviour
    {
        public PoolObject[] listPrefabs = null;

        /// <summary>
        /// Массив
        /// </summary>
        List<GameObject> objectsList = new List<GameObject>();
        /// <summary>
        /// состояние
        /// </summary>
        List<bool> stateList = new List<bool>();

        static SoundPool _instance = null;
        /// <summary>
        /// Sound components reach the pool only through this, so it must have woken before they
        /// play.
        /// </summary>
        public static SoundPool Instance { get { return _instance; } protected set { _instance = value; } }

        void Awake()
        {
            if (_instance != null)
            {
                Destroy(gameObject);
            }
            else
            {
                _instance = this;

                DontDestroyOnLoad(gameObject);
            }

            Init();

        }

        void Init()
        {
            // Each instance is created active and deactivated at once, so an initCount of 3 leaves
            // three idle copies ready for CreateObj.
            foreach (var poolObject in listPrefabs)
            {
                for (int i = 0; i < poolObject.initCount; i++)
                {
                    GameObject tempObj = CreateNewObj(poolObject.prefab.name);
                    DestroyObj(tempObj);
                }
            }
        }

        /// <summary>
        /// Matches by name, which works because CreateNewObj renames instances to the prefab name;
        /// the scan is linear over every instance.
        /// </summary>
        public GameObject CreateObj(string nameObj)
        {
            GameObject obj = null;
            bool isContains = false;

            for (int i = 0; i < objectsList.Count; i++)
            {
                if (objectsList[i].name == nameObj)
                {
                    if (stateList[i] == false)//если отключен
                    {
                        ActiveObject(i);
                        obj = objectsList[i];

                        isContains = true;
                        break;
                    }
                }
            }

            if (isContains == false)//если его нет создаем новый
            {
                // Returns null when no listPrefabs entry has this name.
                obj = CreateNewObj(nameObj);
            }

            return obj;
        }

        /// <summary>
        /// Same lookup as above, then places the instance.
        /// </summary>
        public GameObject CreateObj(string nameObj, Vector3 position, Quaternion rotation)
        {
            GameObject obj = null;
            bool isContains = false;

            for (int i = 0; i < objectsList.Count; i++)
            {
                if (objectsList[i].name == nameObj)
                {
                    if (stateList[i] == false)//если отключен
                    {
                        ActiveObject(i);
                        obj = objectsList[i];

                        isContains = true;
                        break;
                    }
                }
            }

            if (isContains == false)//если его нет создаем новый
            {
                obj = CreateNewObj(nameObj);
            }

            obj.transform.position = position;
            obj.transform.rotation = rotation;

            return obj;
        }

        /// <summary>
        /// Returns false and leaves the object alone when it was not made by this pool.
        /// </summary>
        public bool DestroyObj(GameObject obj)
        {
            for (int i = 0; i < objectsList.Count; i++)
            {
                if (objectsList[i] == obj)
                {
                    DeactiveObject(i);

                    return true;
                }
            }

            return false;
        }

        public void DestroyObj(GameObject obj, float time)
        {
            StartCoroutine(DestroyObjTimer(obj, time));
        }

        /// <summary>
        /// Runs on the pool rather than on the sound object, so deactivating that object does not
        /// cancel it; the wait uses scaled time.
        /// </summary>
        IEnumerator DestroyObjTimer(GameObject obj, float time)
        {
            yield return new WaitForSeconds(time);

            for (int i = 0; i < objectsList.Count; i++)
            {
                if (objectsList[i] == obj)
                {
                    DeactiveObject(i);
                    break;
                }
            }
        }

        void ActiveObject(int index)
        {
            objectsList[index].SetActive(true);
            stateList[index] = true;
        }

        void DeactiveObject(int index)
        {
            objectsList[index].SetActive(false);
            stateList[index] = false;
        }

        GameObject CreateNewObj(string nameObj)
        {
            // If two entries share a prefab name, the first one is used.
            for (int i = 0; i < listPrefabs.Length; i++)
            {
                if (listPrefabs[i].prefab.name == nameObj)
                {
                    GameObject tempObj = Instantiate(listPrefabs[i].prefab);

                    tempObj.transform.SetParent(transform);

                    // Instantiate appends "(Clone)" to names; resetting the name lets CreateObj
                    // find the instance by the prefab name.
                    tempObj.name = listPrefabs[i].prefab.name;

                    objectsList.Add(tempObj);
                    // New instances count as handed out until released.
                    stateList.Add(true);

                    return tempObj;
                }
            }

            return null;
        }
    }
}
