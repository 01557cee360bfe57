using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

namespace SeltaRia
{
	/// <summary>
	/// VelranexPropertyColor represents a color value in the property grid,
	/// drawn as a colored legend rectangle followed by the color's name or value.
	/// </summary>
	public class CcsPropertyColor : CcsPropertySpec
	{
		public CcsPropertyColor() : base()
		{
		}
		#region Overrides CcsPropertySpec virtual operations
		public override void ConfigureGridCell( ref GridStyleInfo cell )
		{
			cell.CellType = "ColorDropDown";
			cell.CellValueType = typeof(System.Drawing.Color);
			
			cell.CellValue = m_currentValue;
			
			this.SetEnabled(cell);
			
			Color valueColor = (Color)this.m_currentValue;
			Color textColor = Color.Black;
			this.AdjustForeColorBrightnessForBlackColor(ref textColor, valueColor, 1.0f);
			cell.TextColor = textColor;

			if( this.IsReadOnly || !this.isEnabled )
				cell.ShowButtons = (GridShowButtons.Hide);
			else
				cell.ShowButtons = (GridShowButtons.Show);

			this.AlertListeners( CcsPropertyValueEventType.GetValue, cell.CellValue );
		}
		public override bool SaveCellInfo( ref GridStyleInfo cell )
		{
			// Check if the Set operation is being rejected
			if( this.AlertListeners( CcsPropertyValueEventType.SetValue, cell.CellValue ) == true )
			{
				return false;
			}

			// Push the data from the cell to the property bag
			this.m_currentValue = (Color)cell.CellValue;
			// Make sure the data used to display is valid, as well
			cell.CellValue = this.m_currentValue;
			cell.TextColor = (Color)m_currentValue;

			// Notify the VelranexPropertyGrid that something's changed, it's only
			// interested if we're the root property bag
			if( this.Controller != null )
				this.Controller.RefreshProperties();

			AlertValueChanged();
			return true;
		}

		public override void DrawCell(
			object sender,
			GridDrawCellEventArgs e,
			CcsPropertyGrid grid )
		{
			//
			// Unpack the cell data
			//
			int row = e.RowIndex;
			Color color = (System.Drawing.Color)m_currentValue;
			string value = "0x" + color.ToArgb().ToString("X8");
			if( color.IsNamedColor )
				value = color.Name;

			if( e.Bounds.Width > 2 )
			{
				int rectWidth = 21;
				int rectLeft = 2;
				int rectTop = 2;
				if( e.Bounds.Width < rectLeft + rectWidth )
					rectWidth = e.Bounds.Width - rectLeft;

				Rectangle r = new Rectangle(e.Bounds.Left + rectLeft, e.Bounds.Top + rectTop,
					rectWidth, e.Bounds.Height - 2 * rectTop);

				// paint the legend rectangle
				using( SolidBrush b = new SolidBrush(color) )
					e.Graphics.FillRectangle(b, r);

				// draw a black border around the legend rectangle
				using( Pen p = new Pen(Color.Black, 1.0f) )
					e.Graphics.DrawRectangle(p, r);

				// draw the Color value formatted as string
				StringFormat f = new StringFormat();
				f.Alignment = StringAlignment.Near;
					
				// Draw the value text if the cell is big enough
				if( e.Bounds.Width > rectWidth + (2 * rectLeft) )
				{
					Color foreColor = SystemColors.WindowText;
					if( this.IsReadOnly )
						foreColor = SystemColors.GrayText;

					int left = rectWidth + (2 * rectLeft);
					using( SolidBrush fb = new SolidBrush(foreColor) )
					{
						Rectangle boundsTrimmedByLegend = new Rectangle(e.Bounds.Left + left, e.Bounds.Top + rectTop,
							e.Bounds.Width - left, e.Bounds.Height - 2 * rectTop);
						e.Graphics.DrawString(value, grid.Font, fb, boundsTrimmedByLegend, f);
					}
				}
				f.Dispose();

				//
				// Draw the button to press to bring up the Color Selector
				//
				if( (null != grid.CurrentCellInfo) && (grid.CurrentCellInfo.RowIndex == row) )
				{
					int height = e.Bounds.Height;
					int width = height;
					if( e.Bounds.Width < width )
						width = e.Bounds.Width;
					Rectangle buttonBounds = new Rectangle(e.Bounds.Left + e.Bounds.Width - width, e.Bounds.Top, width, height);
					ControlPaint.DrawComboButton(e.Graphics, buttonBounds, ButtonState.Flat);
				}

			}

			e.Cancel = true;
		}

		private void AdjustForeColorBrightnessForBlackColor( ref System.Drawing.Color foreColor, System.Drawing.Color backColor, float prefContrastLevel )
		{
			float foreBrightness = foreColor.GetBrightness();
			float backBrightness = backColor.GetBrightness();
			float delta = foreBrightness - backBrightness;

			if( System.Math.Abs( delta ) < prefContrastLevel )
			{
			    if (backBrightness < 0.5f)
			    {
				    foreBrightness = backBrightness + prefContrastLevel;
				    if (foreBrightness > 1.0f)
				    {
					    foreBrightness = 1.0f;
				    }
			    }
			    else
			    {
				    foreBrightness = backBrightness - prefContrastLevel;
				    if (foreBrightness < 0.0f) 
				    {
					    foreBrightness = 0.0f;
				    }
			    }
				float hue, saturation, lightness;
				hue = foreColor.GetHue();
				saturation = foreColor.GetSaturation();
				lightness = foreBrightness;

				// Convert From HSB to RGB
				float red, green, blue;
				this.ConvertHSBToRGB( hue, saturation, lightness, out red, out green, out blue );
				foreColor = System.Drawing.Color.FromArgb( foreColor.A, (int)(System.Math.Floor(red * 255)), (int)(System.Math.Floor(green * 255)), (int)(System.Math.Floor(blue * 255)) );
			}
		}

		/// <summary> 
		/// Converts HSB (HSV) to RGB (0-1 based) 
		/// 
		/// Hue is in degrees 
		/// 0 to 360 - hue is mapped to degrees on the color wheel, 
		/// i.e. 0 (or 360) is red, 120 is green, 240 is blue. 
		/// 
		/// Saturation is a percentage 
		/// 0 to 1 - a value of 0 means no color, i.e. a shade of gray, 
		/// while 1 is the full color. 
		/// 
		/// Brightness is a percentage 
		/// 0 to 1 - a value of 0 means black, a value of 1 means full 
		/// 
		/// All values are returned in the 0-1 range 
		/// 
		/// For those who want the C++ implementation formula it comes from: 
		/// 
		/// Foley & van Dam. "Computer Graphics: Principles & Practice"; 
		/// (c) 1990 Addison-Wesley; ISBN 0-201-12110-7. Chapter 13.3.5. 
		/// </summary>
		private void ConvertHSBToRGB( float h, float s, float v,
			out float r, out float g, out float b) 
		{ 
			if( s == 0 )
			{ 
				// achromatic (grey) 
				r = v; 
				g = v; 
				b = v; 
				return;
			} 

			// h is now in [0, 6) 
			float hTemp = h; 
			if( h == 360.0f )
				hTemp = 0.0f; 
			hTemp /= 60.0f; 

			int i = (int)System.Math.Floor( hTemp ); 
			float f = hTemp - i; 

			float p = v * (1.0f - s); 
			float q = v * (1.0f - s *  f); 
			float t = v * (1.0f - s *  (1.0f - f)); 

			switch( i ) 
			{ 
				case 0: 
					r = v; 
					g = t; 
					b = p; 
					break; 
				case 1: 
					r = q; 
					g = v; 
					b = p; 
					break; 
				case 2: 
					r = p; 
					g = v; 
					b = t; 
					break; 
				case 3: 
					r = p; 
					g = q; 
					b = v; 
					break; 
				case 4: 
					r = t; 
					g = p; 
					b = v; 
					break; 
				case 5: 
					r = v; 
					g = p; 
					b = q; 
					break; 
				default: 
					r = 0.0f; 
					g = 0.0f; 
					b = 0.0f; 
					break; 
			}  
		}
		#endregion Overrides CcsPropertySpec virtual operations
	}
}
