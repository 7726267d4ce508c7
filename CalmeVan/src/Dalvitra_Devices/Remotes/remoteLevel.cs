/*
 * Keeps one attenuation value in dB for each remote level, filled from device replies to a 0x53
 * request. processOptions decodes a reply and stores each changed value. It then raises
 * onAttenChange once if anything changed.
 */
using System;
using System.Collections.Generic;

namespace CalmeVan.Dalvitra_Devices.Remotes
{
    public class remoteLevel
    {
        public const int MAX_REMOTE_ATTEN = 50;

        public event CalmeVan.Delegates.delegateUIEvent onAttenChange;

        private readonly int _numLevels;
        private readonly float[] _lvls;
        /// <summary>
        /// setAttenuationDB sets this when any value changes, and it is cleared after each reply,
        /// so onAttenChange fires at most once per reply.
        /// </summary>
        private bool attenuationChange;

        public remoteLevel(int numLevels)
        {
            _numLevels = numLevels;
            _lvls = new float[_numLevels];

            for (int i = 0; i < _numLevels; i++)
            {
                _lvls[i] = 0f;
            }
        }

        public float getAttenuationDB(int remoteLev)
        {
            // An index at or beyond the level count reads as 0 dB instead of throwing.
            if (remoteLev >= _numLevels)
            {
                return 0f;
            }
            return _lvls[remoteLev];
        }

        private void setAttenuationDB(int remoteLev, float atten)
        {
            if (remoteLev < _numLevels && this._lvls[remoteLev] != atten)
            {
                this._lvls[remoteLev] = atten;
                attenuationChange = true;
            }
        }

        private void sendAttenuationEvent()
        {
            if (attenuationChange)
            {
                if (this.onAttenChange != null)
                {
                    this.onAttenChange();
                }
            }
            attenuationChange = false;
        }

        public int numberOfRemoteLevels
        {
            get { return this._numLevels; }
        }

        #region Device Communications
        public virtual void deviceGetALLOptions(List<Byte[]> options)
        {
            options.Add(new byte[] {0x53, 0});
        }

        public void processOptions(Byte[] option)
        {
            // A reply needs one byte per level after a 2-byte header. Each byte counts half-dB
            // steps, so a byte of 7 gives 3.5 dB and 100 gives 50 dB.
            if (option.Length >= (2 + this._numLevels) && option[0] == 0x53)
            {
                for (int chan = 0; chan < _numLevels; chan++)
                {
                    setAttenuationDB(chan, (float)(((Int32)option[2+chan]) / 2.0f));
                }
                this.sendAttenuationEvent();
            }
        }
        #endregion
    }
}
