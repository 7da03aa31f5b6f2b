using UnityEngine;

namespace Ralnetia
{
    // The indicator that an ArrowIndicator belongs to.
    public class Indicator : MonoBehaviour
    {
    }
}
