/*
 * Hides three snow effect objects at start, then draws four buttons on each GUI pass. Each effect
 * button turns its object on and the other two off, so the chosen effect replaces whatever was
 * showing. Close turns all three off.
 */
using UnityEngine;

public class Snow : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        Blizzard.SetActiveRecursively(false);
        FastSnow.SetActiveRecursively(false);
        FluffySnow.SetActiveRecursively(false);
    }

    public GameObject Blizzard;
    public GameObject FastSnow;
    public GameObject FluffySnow;
    /// <summary>
    /// OnGUI can run several times per frame, but GUILayout.Button returns true only for the click
    /// event, so each click switches the objects once.
    /// </summary>
    void OnGUI()
    {
        if (GUILayout.Button("Blizzard"))
        {
            Blizzard.SetActiveRecursively(true);
            FastSnow.SetActiveRecursively(false);
            FluffySnow.SetActiveRecursively(false);

        }
        if (GUILayout.Button("FastSnow"))
        {
            FastSnow.SetActiveRecursively(true);
            Blizzard.SetActiveRecursively(false);
            FluffySnow.SetActiveRecursively(false);
        }
        if (GUILayout.Button("FluffySnow"))
        {
            FluffySnow.SetActiveRecursively(true);
            Blizzard.SetActiveRecursively(false);
            FastSnow.SetActiveRecursively(false);
        }
        if (GUILayout.Button("Close"))
        {
            Blizzard.SetActiveRecursively(false);
            FastSnow.SetActiveRecursively(false);
            FluffySnow.SetActiveRecursively(false);
        }
    }
}
