using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices.NERackmount;

namespace PrineLix.PEMultiAmp
{
	/// <summary>
	/// One row per input: its name and a list of the sources the device offers for it. Picking a
	/// source sets the input's Source; the input's source event refreshes the row.
	/// </summary>
	public abstract class InputSourceSurface : BaseControlSurface
	{
		private readonly List<NERackmountInput> _inputs = new List<NERackmountInput>();
		private readonly List<ComboBox> _combos = new List<ComboBox>();
		private readonly List<InputSources> _sources = new List<InputSources>();

		public clipboard Clipboard { get; set; }

		protected abstract InputSources SourcesFor(int input);

		private void unhook()
		{
			foreach (var inp in _inputs) inp.onSourceChange -= refresh;
			_inputs.Clear(); _combos.Clear(); _sources.Clear();
		}

		protected void Build(CalmeVan.DalvitraDevice dev)
		{
			unhook();
			SuspendLayout();
			Controls.Clear();
			AutoScroll = true;
			int n = dev == null ? 0 : dev.numberInputChannels();
			for (int i = 0; i < n; i++)
			{
				var inp = (NERackmountInput)dev.Inputs(i);
				var src = SourcesFor(i);
				var cmb = new ComboBox { Left = 170, Top = 10 + i * 28, Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
				cmb.Items.AddRange(src.GetSources());
				cmb.SelectionChangeCommitted += (s, e) => inp.Source = src.FromString((string)cmb.SelectedItem);
				Controls.Add(new Label { Text = "Input " + (i + 1) + ": " + inp.Name, Left = 10, Top = 13 + i * 28, Width = 155 });
				Controls.Add(cmb);
				_inputs.Add(inp); _combos.Add(cmb); _sources.Add(src);
				inp.onSourceChange += refresh;
			}
			ResumeLayout();
			refresh();
		}

		private void refresh()
		{
			if (InvokeRequired) { BeginInvoke(new Action(refresh)); return; }
			for (int i = 0; i < _inputs.Count; i++)
				_combos[i].SelectedItem = _sources[i].FromEnum(_inputs[i].Source);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) unhook();
			base.Dispose(disposing);
		}
	}

	/// <summary>Input source tab of an NE rackmount device.</summary>
	public class NERackmountSourceControlSurface : InputSourceSurface
	{
		private NERackmountDevice _device;

		public NERackmountDevice device
		{
			get { return _device; }
			set { _device = value; Build(_device); }
		}

		protected override InputSources SourcesFor(int input)
		{
			return new InputSources(_device, input < 4);
		}
	}

	/// <summary>Input source tab of a PE multi-channel amplifier.</summary>
	public class PEMultiSourceControlSurface : InputSourceSurface
	{
		private CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice _device;

		public CalmeVan.Dalvitra_Devices.PEMultiAmp.PEMultiAmpDevice device
		{
			get { return _device; }
			set { _device = value; Build(_device); }
		}

		protected override InputSources SourcesFor(int input)
		{
			return new InputSources(_device, input < 4);
		}
	}
}
