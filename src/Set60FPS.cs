/*
 * Sets a 60 FPS target and reads a number from the OS string.
 */
using UnityEngine;

public class Set60FPS : MonoBehaviour
{
    public int apiLevel;

    void Awake()
    {
        Application.targetFrameRate = 60;

        // Takes three characters after the first hyphen; unparsable text leaves apiLevel zero.
        int.TryParse(SystemInfo.operatingSystem.Substring(SystemInfo.operatingSystem.IndexOf("-") + 1, 3), out apiLevel);
    }

}
