/*
 * Builds a string-to-Sprite lookup from serialized pairs in Awake. Duplicate keys throw in Awake,
 * and Get throws for a key that is not in the cache.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SpriteCache : MonoBehaviour
{
    [SerializeField]
    private SpriteData[] _datas = null;

    private Dictionary<string, Sprite> _cache = null;

    void Awake()
    {
        _cache = new Dictionary<string, Sprite>();

        for (int i = 0; i < _datas.Length; ++i)
        {
            _cache.Add(_datas[i].Key, _datas[i].Sprite);
        }
    }

    public Sprite Get(string key)
    {
        return _cache[key];
    }
}
