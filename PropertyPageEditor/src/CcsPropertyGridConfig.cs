/*
 * Holds the settings that PropertyEditor's config overload of SetSelectedObject reads: help icon
 * and refresh button visibility, toolbar title and italic style, and toolbar buttons to show
 * again. The values are only stored here until that call reads them.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace PropertyPageEditor
{
	public class CcsPropertyGridConfig
	{
		private bool m_bSubmitBtnVisible = false;
		private bool m_bHelpIconVisible = false;
		private string m_strTitle;
		private bool m_isTitleItalic = false;
		private ArrayList m_lstToolbarButtons = null;

		public CcsPropertyGridConfig()
		{
			m_lstToolbarButtons = new ArrayList();
		}

		public bool SubmitButtonVisible
		{
			get { return m_bSubmitBtnVisible; }
			set { m_bSubmitBtnVisible = value; }
		}

		public bool HelpIconVisible
		{
			get { return m_bHelpIconVisible; }
			set { m_bHelpIconVisible = value; }
		}

		/// <summary>
		/// Returns the list itself, so buttons added through it count the same as those from
		/// AddToolbarButton.
		/// </summary>
		public ArrayList ToolbarButtons
		{
			get { return m_lstToolbarButtons; }
		}

		public string Title
		{
			get { return m_strTitle; }
			set { m_strTitle = value; }
		}

		public bool TitleItalic
		{
			get { return m_isTitleItalic; }
			set { m_isTitleItalic = value; }
		}

		/// <summary>
		/// Duplicates are kept, so adding one button twice stores it twice.
		/// </summary>
		public void AddToolbarButton(ToolBarButton button)
		{
			if(m_lstToolbarButtons==null)
				return;

			m_lstToolbarButtons.Add( button );
		}

		public bool ContainsToolBarButton(ToolBarButton button)
		{
			bool retValue = false;
			if(m_lstToolbarButtons!=null)
				retValue = m_lstToolbarButtons.Contains(button);
			return retValue;
		}
	}
}
