/*
 * Lets the user pick a connected host device and one of its remotes, then starts reflashing. The
 * host list is rebuilt from the assigned DalvitraDeviceManager whenever it reports a change.
 * _devMap holds the same devices as cmbDev at the same indexes. Choosing a host fills the remote
 * combo, and the Go button reads both indexes and closes the form.
 */
using System;
using CalmeVan.Delegates;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;
using CalmeVan.Dalvitra_Devices.Remotes;

namespace CymeVan
{
    public partial class frmWR5FlashDevSelect : Form
    {
        private DalvitraDeviceManager _devMan = null;
        /// <summary>
        /// Kept index-aligned with cmbDev.Items: both are cleared and appended together in the
        /// refresh, so a combo index below Count picks its device directly.
        /// </summary>
        private readonly List<IRemotes> _devMap = new List<IRemotes>();

        public frmWR5FlashDevSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The refresh returns early while no window handle exists, so it runs again once the
        /// handle is ready; a manager assigned before showing is thus listed.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            _devMan_OnDeviceChange();
            base.OnHandleCreated(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Going through the setter unsubscribes from the manager's change event, so the
            // manager stops calling into this disposed form.
            DeviceManager = null;

            base.Dispose(disposing);
        }

        public DalvitraDeviceManager DeviceManager
        {
            get { return _devMan; }
            // Detaches from the old manager before attaching the new one, so at most one manager
            // is listened to; a non-null manager is listed at once.
            set
            {
                if (_devMan != null)
                {
                    _devMan.OnDeviceChange -= _devMan_OnDeviceChange;
                }
                _devMan = value;
                if (_devMan != null)
                {
                    _devMan.OnDeviceChange += _devMan_OnDeviceChange;
                    _devMan_OnDeviceChange();
                }
            }
        }

        private void _devMan_OnDeviceChange()
        {
            if (_devMan == null || this.IsDisposed || !this.IsHandleCreated)
                return;

            // Change events may arrive on another thread; the call is re-queued onto the UI thread
            // and this invocation stops.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegateUIEvent(_devMan_OnDeviceChange));
                return;
            }

            cmbDev.Items.Clear();

            _devMap.Clear();


            foreach (DalvitraDevice dev in _devMan.devices.Values)
            {
                cmbDev.Items.Add(dev.DeviceName);
                _devMap.Add((IRemotes)(object)dev);
            }

        }
        #region Event Handlers
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// If there are remotes, the selected remote is reflashed. If there are none, reprogramming
        /// is started on the chosen host with no remote given. The indexes are range-checked in
        /// both branches.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            // A filled remote combo means the chosen host had remotes. Example: host 1, remote 0
            // reflashes _devMap[1].Remotes[0]; with none listed, the host starts reprogramming
            // with a null remote. Invalid indexes skip the action, but the form closes either way.
            if (cmbWR5s.Items.Count > 0)
            {
                if (cmbDev.SelectedIndex >= 0 && cmbDev.SelectedIndex < _devMap.Count &&
                    cmbWR5s.SelectedIndex >= 0 && cmbWR5s.SelectedIndex < _devMap[cmbDev.SelectedIndex].Remotes.Count)
                    _devMap[cmbDev.SelectedIndex].Remotes[cmbWR5s.SelectedIndex].flashReprogram();
            }
            else if (cmbDev.SelectedIndex >= 0 && cmbDev.SelectedIndex < _devMap.Count)
                _devMap[cmbDev.SelectedIndex].newWR5Remote_beginReprogram((wr5)null);
            Close();
        }

        private void cmbDev_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDev.SelectedIndex < 0 || cmbDev.SelectedIndex >= _devMap.Count)
            {
                cmbWR5s.Items.Clear();
                return;
            }
            if ((_devMap[cmbDev.SelectedIndex].Remotes?.Count ?? 0) == 0)
            {
                cmbWR5s.Items.Clear();
                cmbWR5s.Text = @"未检测到遥控器";
                return;
            }

            cmbWR5s.Items.Clear();
            for (var i = 0; i < _devMap[cmbDev.SelectedIndex].Remotes.Count; i++)
            {
                cmbWR5s.Items.Add(_devMap[cmbDev.SelectedIndex].Remotes[i].name);
            }
            // Preselecting the first remote gives btnGo_Click a valid remote index without further
            // input.
            if (cmbWR5s.Items.Count > 0)
                cmbWR5s.SelectedIndex = 0;
        }
        #endregion
    }
}
