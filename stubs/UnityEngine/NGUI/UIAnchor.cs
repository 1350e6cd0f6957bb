// Stand-in for the NGUI plug-in: UIAnchor, which pins an object to a screen edge (only its type is used).
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
}
