/*
 * Paints an oscilloscope-style overlay on a transparent panel that fills its parent: a bordered
 * grid of ten divisions with dashed centre axes, and optionally a text legend read from the
 * PageScope passed in. OnPaint forwards to PaintGrid, which can also draw onto any other Graphics.
 * The shared pen and brush are restyled during painting and disposed with the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Melvanex.ExPageControls {
	public class Grid:Panel {
		private PageScope pageScope;
		internal bool showLegend;
		internal Pen pen;
		internal SolidBrush brush;
		/// <summary>
		/// Alpha values from 0 to 255. gridOpacity takes effect only when the constructor builds
		/// the pen; legendOpacity is reapplied on every legend paint.
		/// </summary>
		internal byte gridOpacity=128;
		internal byte legendOpacity=192;
		internal Color gridColor=Color.White;
		internal Color legendColor=Color.White;
		internal bool showGrid=true;

		public Grid(PageScope pageScope) {
			this.pageScope=pageScope;
			brush=new SolidBrush(legendColor);
			pen=new Pen(Color.FromArgb(gridOpacity,gridColor),3);
			SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint|ControlStyles.DoubleBuffer,true);
			SetStyle(ControlStyles.Selectable,false);
			BackColor=Color.Transparent;
			Dock=DockStyle.Fill;
		}

		protected override void Dispose(bool disposing) {
			if(disposing) {
				// Release the pen and brush we use.
				pen.Dispose();
				brush.Dispose();
			}

			// Must not forget this important step.
			base.Dispose(disposing);
		}

		protected override void OnPaint(PaintEventArgs e) {
			PaintGrid(e.Graphics);
		}

		public void PaintGrid(Graphics g) {
			Rectangle gridRect=base.ClientRectangle;
			if(showGrid) {
				//A 40px by 20px area is reserved on the left and bottom, so grid and legend share fixed coordinates:
				//these factors are constant.
				pen.Alignment=PenAlignment.Inset;
				pen.DashStyle=DashStyle.Solid;
				// For example, a 440×220 client area gives a grid rectangle at X=40 that is
				// 400×200.
				gridRect.X+=40;gridRect.Width-=40;gridRect.Height-=20;
				g.DrawRectangle(pen,gridRect);
				pen.Alignment=PenAlignment.Center;
				int dx,dy;
				// Each pass draws the i-th line in from both edges, so four passes give lines at
				// tenths 1–4 and 6–9. With a width of 400 and i=1, the vertical lines fall at x=80
				// and x=400.
				for(int i=1;i<=4;i++) {

					dx=i*gridRect.Width/10;
					dy=i*gridRect.Height/10;
					g.DrawLine(pen,40,dy,gridRect.Width+40,dy);
					g.DrawLine(pen,40,gridRect.Height-dy,gridRect.Width+40,gridRect.Height-dy);
					g.DrawLine(pen,dx+40,0,dx+40,gridRect.Height);
					g.DrawLine(pen,gridRect.Width-dx+40,0,gridRect.Width-dx+40,gridRect.Height);
				}
				// The middle lines are drawn dashed, as four segments running from the centre
				// point out to each edge.
				dx=5*gridRect.Width/10+40;
				dy=5*gridRect.Height/10;
				pen.DashStyle=DashStyle.Dash;
				g.DrawLine(pen,dx,dy,dx,0);
				g.DrawLine(pen,dx,dy,dx,gridRect.Height);
				g.DrawLine(pen,dx,dy,40,dy);
				g.DrawLine(pen,dx,dy,gridRect.Width+40,dy);
			}
			if(showLegend) {
				float x=40;//left legend
				float y=20;//top legend
				
				string trigVar="Not Selected";
				// Each legend row moves down by this font height.
				float toShift=Font.GetHeight(g);
				
				brush.Color=Color.FromArgb(legendOpacity,legendColor);
				if(pageScope.triggerVariable!=null) {
					trigVar=pageScope.triggerVariable.ToString();
				}				
				g.DrawString("MODE "+pageScope.mode,Font,brush,x,y);y+=toShift;
				g.DrawString("HORZ "+Convert.ToString(pageScope.timebase)+" S/DIV",Font,brush,x,y);y+=toShift;
				// Two line heights leave a blank row before the channel list.
				g.DrawString("TRIGGER "+trigVar+(pageScope.fallingEdge?"   NEG":"   POS")+" EDGE   LEVEL = "+Convert.ToString(pageScope.triggerLevel),Font,brush,x,y);y+=2*toShift;
				// Reads the first four channels, so channels must hold at least four entries.
				for(int i=0;i<4;i++) {
					Channel c=pageScope.channels[i];
					brush.Color=Color.FromArgb(legendOpacity,c.pen.Color);
					g.DrawString("CH"+Convert.ToString(i+1)+"   "+c.channelName,Font,brush,x,y);y+=toShift;
					if(c.variable!=null) {
						// Here vScale is reported as a percentage of the scope; otherwise it is
						// reported in user units per division.
						if(pageScope.autoScaling) {
							g.DrawString(Convert.ToString(c.vScale)+" % of scope,  VERT OFFSET = "+Convert.ToString(c.vOffset),Font,brush,x,y);
						}
						else {
							g.DrawString(Convert.ToString(c.vScale)+" user units / division,  VERT OFFSET = "+Convert.ToString(c.vOffset),Font,brush,x,y);
						}
					}
					else {
						g.DrawString("UNAVAILABLE",Font,brush,x,y);
					}
					// Moves past the second row plus a quarter-line gap.
					y+=5*toShift/4;
				}
				
			}
		}
	}
}
