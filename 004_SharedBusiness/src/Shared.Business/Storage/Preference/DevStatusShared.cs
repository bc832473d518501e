/*
 * Bit-flag view over the integer SharedCache.DevStatus preference. The constructor copies the
 * stored value once, and flag checks read that copy. Both add and remove write the new value to
 * the copy and to the preference, so an instance created earlier will not see those writes.
 */
using Shared.Core.Binary;

namespace Shared.Business.Storage.Preference
{
    public class DevStatusShared
    {
        private int _devStatus;
        public DevStatusShared()
        {
            _devStatus = SharedCache.DevStatus;
        }
        
        private bool IsEnable(DevStatus status)
        {
            return BitUtils.IsFlag(status, _devStatus);
        }
        
        public bool IsRequirePermission(DevStatus status)
        {
            // The inverse of IsEnable: true when IsFlag reports the flag absent from the cached
            // value.
            return !BitUtils.IsFlag(status, _devStatus);
        }
        
        public void SetStatus(DevStatus status)
        {
            _devStatus = _devStatus.AddFlag((int)status);
            SharedCache.DevStatus = _devStatus;
        }
        
        public void RemoveStatus(DevStatus status)
        {
            _devStatus = _devStatus.RemoveFlag((int) status);
            SharedCache.DevStatus = _devStatus;
        }
        
        public void SetStatus(DevStatus status, bool value)
        {
            // Turns a boolean into an add or a remove, so the IsTester setter can pass its value
            // straight through.
            if (value)
            {
                SetStatus(status);
                return;
            }
            RemoveStatus(status);
        }
        
        public bool IsTester
        {
            get => IsEnable(DevStatus.IsTester);
            set => SetStatus(DevStatus.IsTester, value);
        }
    }
}
