/*
 * Caps the frame rate at target, 30 by default, and restores it each frame if anything changes it.
 */
using UnityEngine;

public class FPSTarget : MonoBehaviour
{
    public int target = 30;

    void Start()
    {
        // Unity ignores targetFrameRate while vSync is on.
        QualitySettings.vSyncCount = 0;

        //set our limiter
        Application.targetFrameRate = target;
    }
    void Update()
    {
        if (Application.targetFrameRate != target)
        {
            Application.targetFrameRate = target;
        }
    }

}
