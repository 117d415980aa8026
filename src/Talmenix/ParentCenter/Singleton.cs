/*
 * Generic MonoBehaviour base whose static accessor finds the single scene object of type T on
 * demand and caches it until that object is destroyed.
 */
using UnityEngine;

namespace Talmenix.ParentCenter
{
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        protected static T instance;

        /// <summary>
        /// 销毁的时候清除instance的引用
        /// </summary>
        protected virtual void OnDestroy()
        {
            instance = null;
        }


        /// <summary>
        /// 获取单例
        /// </summary>
        public static T Instance
        {
            get
            {
                return m_GetInstance();
            }
        }

        /// <summary>
        /// Same lookup, cast to a subtype W of T.
        /// </summary>
        public static W GetInstance<W>() where W : T
        {
            return (W)m_GetInstance();
        }
        protected static T m_GetInstance()
        {
            if (instance == null)
            {
                // The scene is searched only while no reference is cached.
                instance = FindObjectOfType(typeof(T)) as T;
            }
            if (instance == null)
            {
                // Nothing is created here; when no object exists, the caller gets null after this
                // warning.
                Debug.LogWarning("You are trying to get an instance in scene, but there is none.");
            }
            return instance;
        }
    }
}
