using UnityEngine;

// Marks the game camera: DGame.Awake takes the MainCamera-tagged camera that carries it.
public class FPSHUD : MonoBehaviour
{
}
