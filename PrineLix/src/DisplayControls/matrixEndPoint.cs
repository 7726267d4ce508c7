using System.Drawing;
using System.Windows.Forms;

namespace PrineLix.DisplayControls
{
	/// <summary>
	/// One connection point of an audioMatrix: a 10x10 dot whose Location is measured from the
	/// matrix' left edge (left points) or right edge (right points).
	/// </summary>
	public class matrixEndPoint
	{
		private Color _color = Color.Gainsboro;
		private bool _visible = true;
		private bool _enabled = true;
		internal Control Owner;

		public matrixEndPoint()
		{
		}

		public matrixEndPoint(Color color, Point location, int channel)
			: this(color, location, channel, true)
		{
		}

		public matrixEndPoint(Color color, Point location, int channel, bool allowMultipleConnections)
		{
			_color = color;
			Location = location;
			Channel = channel;
			AllowMultipleConnections = allowMultipleConnections;
		}

		public Point Location { get; set; }

		public int Channel { get; set; }

		/// <summary>
		/// False: a new route to this point replaces the one it has.
		/// </summary>
		public bool AllowMultipleConnections { get; set; } = true;

		public Color EndPointColor
		{
			get { return _color; }
			set { _color = value; Owner?.Invalidate(); }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; Owner?.Invalidate(); }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; Owner?.Invalidate(); }
		}
	}
}
