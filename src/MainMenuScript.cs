using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    // Holds "MM_To_CS", the transition from the main menu into car selection.
    public Animation animationComponent;
}
