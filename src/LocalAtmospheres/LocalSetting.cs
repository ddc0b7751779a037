/*
 * Abstract contract the atmospheres use to activate, reset and weight each setting.
 */
using UnityEngine;

namespace LocalAtmospheres
{
    public abstract class LocalSetting : MonoBehaviour
    {
        public abstract void Activate();

        public abstract void ResetLocalSetting();

        public abstract void Add(float t);
    }
}
