// Small replacement for the CN Controls input asset: the on-screen joystick's axis is the engine
// stand-in's input axis of the same name, which the host sets.
namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) { return UnityEngine.Input.GetAxis(axisName); }
    }
}
