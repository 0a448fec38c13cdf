using UnityEngine;

namespace firearrows
{
    //Tag a gameobject that an arrow can embed into
    // has to have a collider and should have a static rigidbody
    public class ArrowEmbedable : MonoBehaviour
    {

    }
}
