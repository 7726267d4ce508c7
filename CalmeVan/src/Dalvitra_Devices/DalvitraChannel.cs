/*
 * Base for a device audio channel: it keeps name, mute, meter level and clip state and raises a
 * parameterless event whenever a setter sees a real change. Subclasses fill the protected fields
 * and may override the virtual members; Level and Clip can only be set from inside the assembly,
 * while Name and Mute are public. Listeners subscribe to the events, and the _getMeters and
 * clipChangeRequested checks let other code skip meter or clip work when no one listens.
 */
using CalmeVan.Delegates;
using CalmeVan.Users;
using CalmeVan.Dalvitra_Devices;
using System;

namespace CalmeVan.Dalvitra_Devices
{
    public abstract class DalvitraChannel
    {
        public enum ChannelType
        {
            Output = 0,
            Input = 1
        }

        #region Fields

        protected bool _clip;
        protected deviceAccess _access;
        protected string _name;
        protected int _chanNum;  //Zero based index
        protected int _dspChanNum;
        /// <summary>
        /// Starting level until the first assignment through Level; it is set on the field, so no
        /// onLevChange is raised for it.
        /// </summary>
        protected float _lev = -82;
        private bool _mute;
        protected ChannelType _inOut = ChannelType.Input;

        #endregion

        #region Events
        public event delegateUIEvent onNameChange;
        public event delegateUIEvent onMuteChange;
        public event delegateUIEvent onLevChange;
        public event delegateUIEvent onClipChange;
        public event delegateUIEvent onDisposing;
        #endregion

        #region Virtual And Overrides
        /// <summary>
        /// Only raises onDisposing; handlers stay subscribed, and subclasses that override must
        /// call this to keep the notification.
        /// </summary>
        public virtual void Dispose()
        {
            if (onDisposing != null) 
                this.onDisposing.Invoke();
        }

        public override string ToString()
        {
            return "DSPChannel";
        }

        #endregion

        #region Protected
        /// <summary>
        /// True only while at least one handler is subscribed to onLevChange.
        /// </summary>
        protected virtual bool _getMeters { get { return (this.onLevChange != null); } }
        #endregion

        #region Public
        public virtual string Name
        {
            get { return this._name; }
            set
            {
                // The comparison ignores leading and trailing spaces and NUL characters: with
                // _name "Amp 1\0\0", assigning "Amp 1" raises nothing and keeps the padded name.
                // Both _name and value must be non-null, since Trim is called on each.
                if (_name.Trim("\0 ".ToCharArray()) != value.Trim("\0 ".ToCharArray()))
                {
                    _name = value;
                    if (onNameChange != null) onNameChange.Invoke();
                }
            }
        }

        public virtual bool Mute
        {
            get { return _mute; }
            set
            {
                if (_mute != value)
                {
                    _mute = value;
                    fireMuteEvent();
                }
            }
        }

        /// <summary>
        /// Public exposure of firing the MuteChange event for this Channel.
        /// </summary>
        public void fireMuteEvent()
        {
            // The Mute setter calls this only after the value actually changes; calling it
            // directly notifies listeners without a change.
            if (onMuteChange != null) onMuteChange();
        }

        public virtual float Level
        {
            get { return _lev; }
            internal set
            {
                // Exact float comparison: any different value, however small the step, is stored
                // and raises onLevChange.
                if (_lev != value)
                {
                    _lev = value;
                    if (onLevChange != null) onLevChange();
                }
            }
        }

        public virtual bool Clip
        {
            get { return _clip; }
            internal set
            {
                if (_clip != value)
                {
                    _clip = value;
                    if (onClipChange != null) onClipChange();
                }
            }
        }

        internal bool clipChangeRequested { get { return this.onClipChange != null; } }

        /// <summary>
        /// The base channel reports no sub-preset and ignores any assignment; subclasses override
        /// both accessors to support it.
        /// </summary>
        public virtual bool SubPresetSelected
        {
            get { return false; }
            set { return; }
        }


        public virtual ChannelType channelType
        {
            get { return _inOut; }
        }

        public virtual int ChannelNumber
        {
            get { return _chanNum; }
        }

        public int dspChanNum
        {
            get { return _dspChanNum; }
        }

        #endregion
        #region Internal
        #endregion
        #region Private
        #endregion

        #region Constructors
        protected DalvitraChannel() { }

        #endregion
    }
}
