/*
 * Keeps the latest awakened instance in a static field that survives scene loads, so code without
 * its own MonoBehaviour can start coroutines through it.
 */
using System.Collections;
using UnityEngine;

public class CoroutineManager : MonoBehaviour
{
    public static CoroutineManager Instance = null;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Yielding this lets a caller wait until routine finishes.
    /// </summary>
    public IEnumerator WaitCoroutine(IEnumerator routine)
    {
        yield return Instance.StartCoroutine(routine);
    }
    public void StartTaskNotQueue( IEnumerator task)
    {
        StartCoroutine(task);
    }
}
