/*
 * Removes its own GameObject when something calls DestroyOnEnd.
 */
using UnityEngine;

public class DestroyOnFinish : MonoBehaviour {


    public void DestroyOnEnd()
    {
        Destroy(gameObject);
    }
}
