/*
 * Queues broadcast messages and shows them one at a time. Each show makes a copy of the Item label
 * template under ItemRoot with the oldest queued text, first in, first out. The first call runs at
 * Start and the next every 20 seconds.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using Pocket;
using UnityEngine;
using com.tencent.branevik.happy28;
using DG.Tweening;

namespace pocket.tencent.com
{
    public class WheelBroadCast : MonoBehaviour
    {
        public GameObject ItemRoot;  
        public GameObject Item;

        public static WheelBroadCast Instance;

        readonly int delay = 20;

        List<string> broadCastCache = new List<string>();

        void Start()
        {
            Instance = this;
            // At most one message is shown per tick, so with three messages queued the last one
            // appears 40 seconds after the first.
            InvokeRepeating("BroadCast", 0, delay);
        }
        public void PlayBroadCast(string content)
        {
            // Null or empty text is never queued.
            if (!string.IsNullOrEmpty(content))
            {
                broadCastCache.Add(content);
            }
        }
        void BroadCast()
        {
            if (broadCastCache.Count > 0)
            {
                string content = broadCastCache[0];
                GameObject go = Instantiate(Item) as GameObject;
                go.transform.parent = ItemRoot.transform;
                go.transform.localPosition = Item.transform.localPosition;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
                go.GetComponent<UILabel>().text = content;
                go.SetActive(true);
                broadCastCache.RemoveAt(0);
            }
        }
    };          
}
