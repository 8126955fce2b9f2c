using UnityEngine;

public class ManagementGame : MonoBehaviour
{
    /// <summary>
    /// Update reapplies the target frame rate, so a change to FPS takes effect the next frame.
    /// </summary>
    public int FPS = 60;

    // Start is called before the first frame update
    void Start()
    {
        QualitySettings.vSyncCount = 0; // Turns off Vertical Sync so the target frame rate applies.
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplies the target frame rate whenever it differs from FPS.
        if(Application.targetFrameRate != FPS)
        {
            Application.targetFrameRate = FPS;
        }
    }
}
