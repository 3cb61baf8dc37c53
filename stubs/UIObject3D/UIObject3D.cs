// Stands in for UI.ThreeDimensional.UIObject3D, the plug-in that renders a 3D model into the UI; this one renders nothing.
using UnityEngine;

namespace UI.ThreeDimensional
{
    public class UIObject3D : MonoBehaviour
    {
        // Re-renders the model into the UI image at once; there is no renderer here.
        public void HardUpdateDisplay() { }
    }
}
