using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CalmeVan;

namespace PrineLix.DisplayControls
{
	/// <summary>
	/// Routing matrix: inputs (left end points) are joined to outputs (right end points) by
	/// lines; a route names its ends by their index in the order they were added. Drag from one
	/// end point to one on the other side to add a route, click a route to select it and press
	/// Delete to remove it. connectionChanged fires on every change the user makes and on addRoute.
	/// </summary>
	public class audioMatrix : UserControl
	{
		private const int EP_SIZE = 10;
		private readonly List<matrixEndPoint> _left = new List<matrixEndPoint>();
		private readonly List<matrixEndPoint> _right = new List<matrixEndPoint>();
		private List<matrixRoute> _routes = new List<matrixRoute>();
		private bool _drawOutsideLines = false;
		private bool _supportsRouteAll = true;
		private int _dragLeft = -1;
		private int _dragRight = -1;
		private Point _dragTo;

		[Category("Dalvitra")]
		public event Delegates.delegateUIEvent connectionChanged;

		public audioMatrix()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.DoubleBuffer | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
		}

		#region Properties
		[Description("Draw the end points' lines out to the control's edges")]
		[Category("Dalvitra")]
		public bool DrawOutsideLines
		{
			get { return _drawOutsideLines; }
			set { _drawOutsideLines = value; Invalidate(); }
		}

		[Description("Double-clicking an input routes it to every output")]
		[Category("Dalvitra")]
		public bool SupportsRouteAll
		{
			get { return _supportsRouteAll; }
			set { _supportsRouteAll = value; }
		}
		#endregion

		#region End points
		public void addLeftEndPoint(matrixEndPoint ep)
		{
			ep.Owner = this;
			_left.Add(ep);
			Invalidate();
		}

		public void addRightEndPoint(matrixEndPoint ep)
		{
			ep.Owner = this;
			_right.Add(ep);
			Invalidate();
		}

		/// <summary>
		/// The left end point with this Channel number (null if none); routes, unlike this, name
		/// end points by their place in the order they were added.
		/// </summary>
		public matrixEndPoint getLeftEndPoint(int channel)
		{
			return _left.Find(ep => ep.Channel == channel);
		}

		public matrixEndPoint getRightEndPoint(int channel)
		{
			return _right.Find(ep => ep.Channel == channel);
		}

		private Point leftCentre(int index)
		{
			Point l = _left[index].Location;
			return new Point(l.X + EP_SIZE / 2, l.Y + EP_SIZE / 2);
		}

		private Point rightCentre(int index)
		{
			Point l = _right[index].Location;
			return new Point(this.Width - l.X - EP_SIZE / 2, l.Y + EP_SIZE / 2);
		}
		#endregion

		#region Routes
		/// <summary>
		/// Adds a route, repaints and raises connectionChanged.
		/// </summary>
		public void addRoute(int leftIndex, int rightIndex)
		{
			addRouteNoUpdate(leftIndex, rightIndex, true);
			Invalidate();
			connectionChanged?.Invoke();
		}

		/// <summary>
		/// Adds a route without repainting or raising connectionChanged; a disabled route is drawn
		/// but cannot be selected or removed. An end point that allows one connection loses its
		/// other routes; a route that exists already is not added again.
		/// </summary>
		public void addRouteNoUpdate(int leftIndex, int rightIndex, bool enabled)
		{
			if (leftIndex < 0 || leftIndex >= _left.Count || rightIndex < 0 || rightIndex >= _right.Count)
				return;
			if (_routes.Exists(r => r.LeftIndex == leftIndex && r.RightIndex == rightIndex))
				return;
			if (!_left[leftIndex].AllowMultipleConnections)
				_routes.RemoveAll(r => r.LeftIndex == leftIndex);
			if (!_right[rightIndex].AllowMultipleConnections)
				_routes.RemoveAll(r => r.RightIndex == rightIndex);
			_routes.Add(new matrixRoute(leftIndex, rightIndex, leftCentre(leftIndex), rightCentre(rightIndex), enabled));
		}

		public void clearAllRoutes()
		{
			_routes.Clear();
			Invalidate();
		}

		public void ClearSelectedRoutes()
		{
			foreach (matrixRoute r in _routes)
				r.Selected = false;
			Invalidate();
		}

		/// <summary>
		/// The right (output) indexes routed from a left index.
		/// </summary>
		public List<int> getRouteFromLeft(int leftIndex)
		{
			return _routes.FindAll(r => r.LeftIndex == leftIndex).ConvertAll(r => r.RightIndex);
		}

		/// <summary>
		/// The left (input) indexes routed to a right index.
		/// </summary>
		public List<int> getRouteFromRight(int rightIndex)
		{
			return _routes.FindAll(r => r.RightIndex == rightIndex).ConvertAll(r => r.LeftIndex);
		}

		private bool routeShown(matrixRoute r)
		{
			return _left[r.LeftIndex].Visible && _right[r.RightIndex].Visible;
		}

		private void userChanged()
		{
			Invalidate();
			connectionChanged?.Invoke();
		}
		#endregion

		#region Paint
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Route ends are fixed points, so they are rebuilt for the new width.
			List<matrixRoute> old = _routes;
			_routes = new List<matrixRoute>();
			foreach (matrixRoute r in old)
			{
				matrixRoute n = new matrixRoute(r.LeftIndex, r.RightIndex, leftCentre(r.LeftIndex), rightCentre(r.RightIndex), r.Enabled);
				n.Selected = r.Selected;
				_routes.Add(n);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Color lineColor = this.Enabled ? Color.Black : SystemColors.GrayText;
			using (Pen route = new Pen(lineColor, 2f))
			using (Pen fixedRoute = new Pen(Color.DimGray, 2f) { DashStyle = DashStyle.Dash })
			using (Pen selected = new Pen(Color.RoyalBlue, 3f))
			using (Pen stub = new Pen(lineColor, 1f))
			{
				foreach (matrixRoute r in _routes)
				{
					if (!routeShown(r)) continue;
					Pen p = !r.Enabled ? fixedRoute : (r.Selected ? selected : route);
					g.DrawLine(p, leftCentre(r.LeftIndex), rightCentre(r.RightIndex));
				}
				if (_dragLeft >= 0) g.DrawLine(stub, leftCentre(_dragLeft), _dragTo);
				if (_dragRight >= 0) g.DrawLine(stub, rightCentre(_dragRight), _dragTo);

				for (int i = 0; i < _left.Count; i++)
				{
					if (!_left[i].Visible) continue;
					Point c = leftCentre(i);
					if (_drawOutsideLines) g.DrawLine(stub, 0, c.Y, c.X, c.Y);
					drawEndPoint(g, _left[i], c);
				}
				for (int i = 0; i < _right.Count; i++)
				{
					if (!_right[i].Visible) continue;
					Point c = rightCentre(i);
					if (_drawOutsideLines) g.DrawLine(stub, c.X, c.Y, this.Width, c.Y);
					drawEndPoint(g, _right[i], c);
				}
			}
		}

		private void drawEndPoint(Graphics g, matrixEndPoint ep, Point c)
		{
			Color col = ep.Enabled && this.Enabled ? ep.EndPointColor : SystemColors.ControlDark;
			using (SolidBrush b = new SolidBrush(col))
				g.FillEllipse(b, c.X - EP_SIZE / 2, c.Y - EP_SIZE / 2, EP_SIZE, EP_SIZE);
			g.DrawEllipse(Pens.DimGray, c.X - EP_SIZE / 2, c.Y - EP_SIZE / 2, EP_SIZE, EP_SIZE);
		}
		#endregion

		#region Mouse and keyboard
		private int hitEndPoint(List<matrixEndPoint> list, bool left, Point p)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (!list[i].Visible || !list[i].Enabled) continue;
				Point c = left ? leftCentre(i) : rightCentre(i);
				if (Math.Abs(p.X - c.X) <= EP_SIZE / 2 + 2 && Math.Abs(p.Y - c.Y) <= EP_SIZE / 2 + 2)
					return i;
			}
			return -1;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (e.Button != MouseButtons.Left) return;
			_dragLeft = hitEndPoint(_left, true, e.Location);
			_dragRight = _dragLeft >= 0 ? -1 : hitEndPoint(_right, false, e.Location);
			_dragTo = e.Location;
			if (_dragLeft >= 0 || _dragRight >= 0) return;

			matrixRoute hit = _routes.Find(r => r.Enabled && routeShown(r) && r.ContainsPoint(e.Location));
			if (Control.ModifierKeys != Keys.Control)
			{
				foreach (matrixRoute r in _routes)
					if (r != hit) r.Selected = false;
			}
			if (hit != null) hit.Selected = !hit.Selected;
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_dragLeft >= 0 || _dragRight >= 0)
			{
				_dragTo = e.Location;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			int l = _dragLeft, r = _dragRight;
			_dragLeft = _dragRight = -1;
			if (l >= 0) r = hitEndPoint(_right, false, e.Location);
			else if (r >= 0) l = hitEndPoint(_left, true, e.Location);
			if (l >= 0 && r >= 0)
			{
				ClearSelectedRoutes();
				addRoute(l, r);
			}
			Invalidate();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (!_supportsRouteAll) return;
			int l = hitEndPoint(_left, true, PointToClient(Control.MousePosition));
			if (l < 0) return;
			for (int r = 0; r < _right.Count; r++)
			{
				if (_right[r].Visible && _right[r].Enabled)
					addRouteNoUpdate(l, r, true);
			}
			userChanged();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete && _routes.Exists(r => r.Selected && r.Enabled))
			{
				_routes.RemoveAll(r => r.Selected && r.Enabled);
				userChanged();
			}
			base.OnKeyDown(e);
		}
		#endregion
	}
}
