// Stand-in for the Control Freak 2 touch-input asset (ControlFreak2.CF2Input): here the keys come
// from the stand-in engine's Input, which the host holds down.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKey(KeyCode key) => Input.GetKey(key);
    }
}
