// Stand-in for NGUI 2.x (UI library): UICamera, the component that sends touches to the UI. Here taps are
// delivered by the host by name, so it carries nothing.
using UnityEngine;

public class UICamera : MonoBehaviour
{
}
