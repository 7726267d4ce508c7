using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices.PEMultiAmp;
using PrineLix;

namespace BriroDex
{
    /// <summary>
    /// Tests the speaker load of each amplifier listed in the tree: every channel is swept with
    /// the device's DSP load analysis at the frequencies of its reference sweep, and the measured
    /// loads are compared with the reference within its tolerance.
    /// </summary>
    public class frmLoadAnalysis : Form
    {
        public enum loadTestResult
        {
            PASS,
            FAIL,
            MISMATCH,
            NOLOAD
        }

        // Loads at the top of the plot range (100) or above read as an open output.
        private const float noLoad = 100f;

        private AmplifierTreeView amplifierTreeView1;
        private loadPlotWindow loadPlotWindow1;
        private Label lblStatus;

        private readonly List<PEMultiAmpDevice> _amplifiers = new List<PEMultiAmpDevice>();
        private readonly AutoResetEvent _dataRx = new AutoResetEvent(false);
        private loadPlot _measured;
        private int _channel;

        /// <summary>
        /// How long to wait for the device's answer to one test frequency.
        /// </summary>
        public int ResponseTimeout { get; set; } = 3000;

        public frmLoadAnalysis(DalvitraDeviceManager devMan)
        {
            this.InitializeComponent();
            this.amplifierTreeView1.DevManager = devMan;
            if (this.amplifierTreeView1.Nodes.Count > 0)
            {
                foreach (DalvitraNetworkTreeNode node in this.amplifierTreeView1.Nodes[0].Nodes)
                    this._amplifiers.Add((PEMultiAmpDevice)(object)node.device);
                this.amplifierTreeView1.ExpandAll();
            }
        }

        /// <summary>
        /// Tests every listed amplifier, then shows the results. Runs off the UI thread.
        /// </summary>
        public void testAllAmplifiers()
        {
            var chanNames = new List<string>();
            var results = new List<loadTestResult>();
            foreach (PEMultiAmpDevice amp in this._amplifiers)
            {
                for (int chan = 0; chan < amp.ampChannels; chan++)
                    chanNames.Add(amp.DeviceName + " Channel " + (chan + 1));
                results.AddRange(this.testAmplifier(amp));
            }
            this.onUI(() =>
            {
                this.lblStatus.Text = "Done";
                var frm = new frmLoadResults();
                frm.displayResults(chanNames, results);
                frm.Show(this);
            });
        }

        /// <summary>
        /// Puts the amplifier in load analysis mode, tests each channel and leaves the mode again.
        /// </summary>
        public List<loadTestResult> testAmplifier(PEMultiAmpDevice amp)
        {
            var results = new List<loadTestResult>();
            amp.onLoadMonDataRx += this.loadMonDataRx;
            amp.DSPLoadAnalysisMode = true;
            try
            {
                for (int chan = 0; chan < amp.ampChannels; chan++)
                    results.Add(this.testChannel(amp, chan));
            }
            finally
            {
                amp.DSPLoadAnalysisMode = false;
                amp.onLoadMonDataRx -= this.loadMonDataRx;
            }
            return results;
        }

        private loadTestResult testChannel(PEMultiAmpDevice amp, int chan)
        {
            neLoadSweepData refData = amp.ChannelRefSweepData(chan);
            if (!amp.dspLoadAnalysisSupported || refData == null || refData.ReferencePlot == null || refData.ReferencePlot.numberOfDataPoints() == 0)
                return loadTestResult.MISMATCH;

            var freqs = new List<int>();
            foreach (int f in refData.ReferencePlot)
                if (f >= refData.SweepStartHz && f <= refData.SweepStopHz)
                    freqs.Add(f);

            var measured = new loadPlot();
            lock (this)
            {
                this._measured = measured;
                this._channel = chan;
            }
            this.onUI(() =>
            {
                this.lblStatus.Text = "Testing " + amp.DeviceName + " Channel " + (chan + 1);
                this.loadPlotWindow1.refData = refData;
                this.loadPlotWindow1.loadPlotData = new loadPlot();
                this.loadPlotWindow1.testFrequencies = freqs.ToArray();
                this.loadPlotWindow1.Invalidate();
            });

            foreach (int f in freqs)
            {
                // The window was closed: the sweep stops, testAmplifier still leaves load analysis mode.
                if (this.IsDisposed)
                    break;
                this._dataRx.Reset();
                amp.DSPLoadAnalysisCmdSend(chan, f, refData.OutputLevelVolts);
                // No answer: the channel is not answering, the remaining frequencies would not be either.
                if (!this._dataRx.WaitOne(this.ResponseTimeout))
                    break;
                // The window draws a copy: the measurement grows on the network thread while it paints.
                var shown = new loadPlot();
                lock (this)
                    measured.copy(shown);
                this.onUI(() =>
                {
                    this.loadPlotWindow1.loadPlotData = shown;
                    this.loadPlotWindow1.Invalidate();
                });
            }

            lock (this)
            {
                this._measured = null;
                return compare(refData, measured, freqs);
            }
        }

        private void loadMonDataRx(int chan, int freq, float mag, float phase, bool valid)
        {
            lock (this)
            {
                if (this._measured == null || chan != this._channel || !valid)
                    return;
                this._measured.addLoadDataPoint(freq, mag);
            }
            this._dataRx.Set();
        }

        /// <summary>
        /// NOLOAD when nothing was measured or every load reads open; FAIL when any load is
        /// missing or outside the reference's tolerance band (in percent); else PASS.
        /// </summary>
        private static loadTestResult compare(neLoadSweepData refData, loadPlot measured, List<int> freqs)
        {
            if (measured.numberOfDataPoints() == 0)
                return loadTestResult.NOLOAD;
            bool open = true;
            bool fail = false;
            double tol = refData.Tolerance / 100.0;
            foreach (int f in freqs)
            {
                float load = measured.getLoadDataPoint(f);
                float reference = refData.ReferencePlot.getLoadDataPoint(f);
                if (load < noLoad)
                    open = false;
                if (load < reference * (1 - tol) || load > reference * (1 + tol))
                    fail = true;
            }
            if (open)
                return loadTestResult.NOLOAD;
            return fail ? loadTestResult.FAIL : loadTestResult.PASS;
        }

        private void onUI(MethodInvoker action)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
                this.BeginInvoke(action);
        }

        private void InitializeComponent()
        {
            this.amplifierTreeView1 = new AmplifierTreeView();
            this.loadPlotWindow1 = new loadPlotWindow();
            this.lblStatus = new Label();
            base.SuspendLayout();
            this.amplifierTreeView1.Dock = DockStyle.Left;
            this.amplifierTreeView1.Name = "amplifierTreeView1";
            this.amplifierTreeView1.Size = new System.Drawing.Size(200, 300);
            this.amplifierTreeView1.TabIndex = 0;
            this.loadPlotWindow1.Dock = DockStyle.Fill;
            this.loadPlotWindow1.Name = "loadPlotWindow1";
            this.loadPlotWindow1.TabIndex = 1;
            this.lblStatus.Dock = DockStyle.Bottom;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(784, 23);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Starting load analysis";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(784, 323);
            base.Controls.Add(this.loadPlotWindow1);
            base.Controls.Add(this.amplifierTreeView1);
            base.Controls.Add(this.lblStatus);
            base.Name = "frmLoadAnalysis";
            this.Text = "Amplifier Load Analysis";
            base.ResumeLayout(false);
        }
    }
}
