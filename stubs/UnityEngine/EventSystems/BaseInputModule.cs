// Stand-in for the Unity engine: BaseInputModule and StandaloneInputModule (input comes from the start program).
namespace UnityEngine.EventSystems
{
    public abstract class BaseInputModule : UIBehaviour
    {
        public virtual void Process() { }
    }

    public class StandaloneInputModule : BaseInputModule
    {
        public string horizontalAxis = "Horizontal";
        public string verticalAxis = "Vertical";
        public string submitButton = "Submit";
        public string cancelButton = "Cancel";
        public bool forceModuleActive;
    }
}
