// Stand-in for Unity's uGUI event system (UnityEngine.EventSystems): UIBehaviour, the base of uGUI components.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}
}
