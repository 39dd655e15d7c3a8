// Stand-in for the Apollo SDK's native-to-Unity callback delivery: a hidden MonoBehaviour that runs posted SDK callbacks on the main thread, one frame later.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Apollo
{
    internal class ApolloPump : MonoBehaviour
    {
        private struct Pending
        {
            public int frame;
            public Action action;
        }

        private static ApolloPump instance;
        private static List<Pending> queue = new List<Pending>();

        /// <summary>
        /// Queues a callback the real SDK would fire later; it runs in the first Update of a later
        /// frame than the one that posted it.
        /// </summary>
        public static void Post(Action action)
        {
            Pending item = new Pending();
            item.frame = Time.frameCount;
            item.action = action;
            queue.Add(item);
            if (instance == null)
            {
                GameObject go = new GameObject("ApolloPump");
                go.hideFlags = HideFlags.HideInHierarchy;
                DontDestroyOnLoad(go);
                instance = go.AddComponent<ApolloPump>();
            }
        }

        void Update()
        {
            int now = Time.frameCount;
            List<Action> ready = new List<Action>();
            for (int i = 0; i < queue.Count; )
            {
                if (queue[i].frame < now)
                {
                    ready.Add(queue[i].action);
                    queue.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            for (int i = 0; i < ready.Count; i++)
            {
                ready[i]();
            }
        }
    }
}
