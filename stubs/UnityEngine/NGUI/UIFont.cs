// Stand-in for the NGUI plug-in: UIFont, a bitmap font asset (only its type is used).
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
