/*
 * Loads the recommendation asset from Resources the first time Instance is read and caches it;
 * each entry pairs a key with store links and a sprite, and Dispose unloads the cached asset.
 */
using UnityEngine;
using System.Collections.Generic;

public class BusLocalRecommendData : ScriptableObject
{
    static BusLocalRecommendData instance;

    public List<RecommendData> DataList;
    

    public static BusLocalRecommendData Instance
    {
        get
        {
            if (instance == null)
            {
                // Resources.Load returns null when no matching asset is at this path, so the null
                // check retries on each later read.
                instance = Resources.Load<BusLocalRecommendData>("Bus/Scriptable/LocalRecommend");
            }
            return instance;
        }      
    }

    public static void Dispose()
    {
        if (instance != null)
        {
            Resources.UnloadAsset(instance);
        }
    }

    [System.Serializable]
    public class RecommendData
    {
        public string APPKey;
        public string GooglePlayURL;
        public string AppStoreURL;
        public string AppStoreArURL;
        public Sprite UI;
    }
}
