using System.Drawing;
using System.Windows.Forms;

namespace SeltaRia
{
	/// <summary>
	/// A button that a caller adds to the property grid's toolbar at run time, with its image and click handler.
	/// </summary>
	public class CcsDynamicToolbarButton
	{
		private ToolBarButton m_button;
		private ToolBarButtonStyle m_buttonStyle;
		private Image m_buttonImage;
		private Color m_transparencyColor;
		private ToolBarButtonClickEventHandler m_clickHandler;

		public CcsDynamicToolbarButton(ToolBarButton button, ToolBarButtonStyle buttonStyle, Image buttonImage,
			Color buttonImageTransparencyColor, ToolBarButtonClickEventHandler clickHandler)
		{
			m_button = button;
			m_buttonStyle = buttonStyle;
			m_buttonImage = buttonImage;
			m_transparencyColor = buttonImageTransparencyColor;
			m_clickHandler = clickHandler;
		}

		public ToolBarButton Button { get { return m_button; } }
		public ToolBarButtonStyle ButtonStyle { get { return m_buttonStyle; } }
		public Image ButtonImage { get { return m_buttonImage; } }
		public Color ButtonImageTransparencyColor { get { return m_transparencyColor; } }
		public ToolBarButtonClickEventHandler ClickHandler { get { return m_clickHandler; } }
	}
}
