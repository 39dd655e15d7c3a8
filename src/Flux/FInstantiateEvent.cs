/*
 * Spawns a copy of the serialized prefab when the event triggers and destroys that copy when the
 * sequence stops, so stopping undoes the spawn.
 */
using UnityEngine;

namespace Flux
{
    [FEvent("Game Object/Instantiate")]
    public class FInstantiateEvent : FEvent
    {
        [SerializeField]
        private GameObject _prefab;

        private GameObject _instance;

        public FInstantiateEvent()
        {
        }

        protected override void OnTrigger(int framesSinceTrigger, float timeSinceTrigger)
        {
            // Each trigger overwrites the reference, so only the most recent copy is destroyed in
            // OnStop.
            _instance = (GameObject)Instantiate(_prefab);
        }

        protected override void OnStop()
        {
            if (_instance != null)
            {
                // Destroy is deferred and is only allowed in play mode, while DestroyImmediate
                // also works when the sequence runs in the editor.
                if (Application.isPlaying) Destroy(_instance);
                else DestroyImmediate(_instance);
            }
        }
    }
}
