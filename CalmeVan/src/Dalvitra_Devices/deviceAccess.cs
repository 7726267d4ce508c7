using System;
using CalmeVan.Delegates;
using CalmeVan.Users;
using S = CalmeVan.CalmeVanConstants.SECURITYSTATUS;
using T = CalmeVan.CalmeVanConstants.STATUSTYPES;

namespace CalmeVan.Dalvitra_Devices
{
    /// <summary>
    /// Connection status of a device and the rights of the user logged in to it.
    /// AccessChange fires when either changes.
    /// </summary>
    public class deviceAccess
    {
        public event delegateUIEvent AccessChange;

        private T _status = T.OFFLINE;
        private LoggedInUser _loggedInUser;
        private DateTime _pauseUntil = DateTime.MinValue;

        public T status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    AccessChange?.Invoke();
                }
            }
        }

        public LoggedInUser loggedInUser
        {
            get { return _loggedInUser; }
            set
            {
                if (_loggedInUser != null) _loggedInUser.UserChange -= _loggedInUser_UserChange;
                _loggedInUser = value;
                if (_loggedInUser != null) _loggedInUser.UserChange += _loggedInUser_UserChange;
                AccessChange?.Invoke();
            }
        }

        private void _loggedInUser_UserChange(int userNum)
        {
            AccessChange?.Invoke();
        }

        public bool Offline { get { return _status == T.OFFLINE; } }
        public bool Connected { get { return _status == T.CONNECTED || _status == T.CONNECTED_COBRANET; } }
        public bool Failed { get { return _status == T.FAILED; } }
        public bool Misconfigured { get { return _status == T.MISCONFIGURED; } }
        public bool Unconfigured { get { return _status == T.UNCONFIGURED; } }

        private S level { get { return _loggedInUser == null ? S.FULL : _loggedInUser.securityLevel; } }

        public bool Full_Access { get { return level == S.FULL; } }
        public bool IP_Access { get { return level == S.FULL || level == S.IP_ONLY; } }
        public bool Audio_Only_Access { get { return level == S.FULL || level == S.AUDIO_ONLY; } }
        public bool Audio_Parameter_Access { get { return Audio_Only_Access || level == S.AUDIO_PARAM_ONLY; } }
        public bool Level_Control { get { return Audio_Parameter_Access || level == S.AUDIO_LEVEL_CONTROL; } }
        public bool Recall_Access { get { return Audio_Parameter_Access || level == S.PRESET_RECALL || Input_Chan_Control || Output_Chan_Control; } }
        public bool Input_Chan_Control { get { return level == S.INPUT_CHAN_ONLY; } }
        public bool Output_Chan_Control { get { return level == S.OUTPUT_CHAN_ONLY; } }

        public bool Chan_Control(CHANNEL_TYPE type)
        {
            return Audio_Parameter_Access || (type == CHANNEL_TYPE.INPUT ? Input_Chan_Control : Output_Chan_Control);
        }

        /// <summary>
        /// True while the device has asked (option 250) for communication to pause.
        /// </summary>
        public bool PauseCom { get { return DateTime.Now < _pauseUntil; } }

        /// <summary>
        /// Pauses polling and updates for the given number of milliseconds (0 resumes).
        /// </summary>
        public void setPause(int milliseconds)
        {
            _pauseUntil = DateTime.Now.AddMilliseconds(milliseconds);
        }
    }
}
