using UnityEngine;

namespace firearrows
{
    // anything with an ArrowTargetable will be targeted by the AutomatedArrowLauncher
    // Scipt also has the option to predict future target positions and to fire
    // two different ways
    public class ArrowTargetable : MonoBehaviour
    {

    }
}
