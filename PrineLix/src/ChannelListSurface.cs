using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVan;
using CalmeVan.Dalvitra_Devices;

namespace PrineLix
{
	/// <summary>
	/// A surface that lists channels one row each: number, name box and mute switch. Editing a row
	/// sets the channel's Name or Mute; the channel's change events refresh the row.
	/// </summary>
	public abstract class ChannelListSurface : BaseControlSurface
	{
		private readonly List<DalvitraChannel> _channels = new List<DalvitraChannel>();
		private readonly List<TextBox> _names = new List<TextBox>();
		private readonly List<CheckBox> _mutes = new List<CheckBox>();

		public clipboard Clipboard { get; set; }

		private void unhook()
		{
			foreach (var ch in _channels)
			{
				ch.onNameChange -= refresh;
				ch.onMuteChange -= refresh;
			}
			_channels.Clear(); _names.Clear(); _mutes.Clear();
		}

		protected void SetChannels(string caption, IList<DalvitraChannel> channels)
		{
			unhook();
			SuspendLayout();
			Controls.Clear();
			AutoScroll = true;
			Controls.Add(new Label { Text = caption, Left = 10, Top = 8, Width = 300, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) });
			for (int i = 0; i < channels.Count; i++)
			{
				var ch = channels[i];
				if (ch == null) continue;
				int y = 32 + _channels.Count * 26;
				var txt = new TextBox { Left = 50, Top = y, Width = 150, MaxLength = 20 };
				var chk = new CheckBox { Text = "Mute", Left = 210, Top = y, Width = 60 };
				txt.Leave += (s, e) => { if (ch.Name != txt.Text) ch.Name = txt.Text; };
				txt.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return && ch.Name != txt.Text) ch.Name = txt.Text; };
				chk.CheckedChanged += (s, e) => { if (ch.Mute != chk.Checked) ch.Mute = chk.Checked; };
				Controls.Add(new Label { Text = (i + 1).ToString(), Left = 10, Top = y + 3, Width = 35 });
				Controls.Add(txt);
				Controls.Add(chk);
				_channels.Add(ch); _names.Add(txt); _mutes.Add(chk);
				ch.onNameChange += refresh;
				ch.onMuteChange += refresh;
			}
			ResumeLayout();
			refresh();
		}

		private void refresh()
		{
			if (InvokeRequired) { BeginInvoke(new Action(refresh)); return; }
			for (int i = 0; i < _channels.Count; i++)
			{
				if (!_names[i].Focused) _names[i].Text = _channels[i].Name;
				_mutes[i].Checked = _channels[i].Mute;
			}
		}

		protected static List<DalvitraChannel> Channels(DalvitraDevice dev, bool inputs)
		{
			var list = new List<DalvitraChannel>();
			if (dev == null) return list;
			int n = inputs ? dev.numberInputChannels() : dev.numberOutputChannels();
			for (int i = 0; i < n; i++)
				list.Add(inputs ? dev.Inputs(i) : dev.Outputs(i));
			return list;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				unhook();
			base.Dispose(disposing);
		}
	}
}
