// The program's own dialog library for the new-breakpoint job (declared nowhere in the tree; written from its
// callers in NewDialogDataProvider): a dialog that lays itself out from the <layout> element of a dialog XML file,
// asks its item callback for each field's initial value and hands the fields to its submit callback.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace UIBuilder
{
	public interface IPropertyPair { string Tag { get; } string Value { get; } }

	/// <summary>
	/// Asked once per field while DecorateDialog builds the form, with the item's tag attribute as
	/// tag.
	/// </summary>
	public interface IFlexItemCallback
	{
		string[] GetStringListItem(object tag, ref int selectedIndex);
		string GetStringItem(object tag);
		bool GetCheckState(object tag);
	}

	public interface ISubmitCallback { bool SubmitChanges(IPropertyPair[] items); }

	public interface IFlexibleDialog
	{
		void RegisterCallbackListener(IFlexItemCallback listener);
		void UnregisterCallbackListener(IFlexItemCallback listener);
		void DecorateDialog(string layoutFile);
		void DisplayDialog(ISubmitCallback submitter);
		void AsyncSubmitCompleted(bool canClose, string errorMsg);
	}

	public class UIBuilderLib
	{
		public static IFlexibleDialog CreateDialog() { return new Internal.FlexibleDialog(); }
	}
}

namespace UIBuilder.Internal
{
	public class PropertyPair : IPropertyPair
	{
		public PropertyPair(string tag, string value) { Tag = tag; Value = value; }
		public string Tag { get; private set; }
		public string Value { get; private set; }
	}

	// <layout title=".."><item type="text|list|check" tag="property path" label=".."/>...</layout>
	public class FlexibleDialog : Form, IFlexibleDialog
	{
		/// <summary>
		/// Must be registered before DecorateDialog; when it is null, text fields start empty,
		/// lists start empty and check boxes start unchecked.
		/// </summary>
		IFlexItemCallback m_Items;
		ISubmitCallback m_Submitter;
		readonly List<Control> m_Fields = new List<Control>();
		readonly Label m_Error = new Label { ForeColor = Color.Red, AutoSize = false };
		readonly Button m_OK = new Button { Text = "&OK" }, m_Cancel = new Button { Text = "&Cancel" };
		/// <summary>
		/// Set by AsyncSubmitCompleted(false, ...) when that call arrives during SubmitChanges, so
		/// OnOK does not close the dialog afterwards.
		/// </summary>
		bool m_Failed;

		public FlexibleDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			AcceptButton = m_OK;
			CancelButton = m_Cancel;
			m_OK.Click += new EventHandler(OnOK);
			m_Cancel.Click += delegate { Close(); };
		}

		public void RegisterCallbackListener(IFlexItemCallback listener) { m_Items = listener; }
		public void UnregisterCallbackListener(IFlexItemCallback listener)
		{
			// Only the registered listener clears it, and doing so also closes the dialog; any
			// other listener is ignored.
			if (m_Items == listener) { m_Items = null; Close(); }
		}

		public void DecorateDialog(string layoutFile)
		{
			XmlDocument doc = new XmlDocument();
			// With no resolver, Load does not fetch external DTDs or entities named in the layout
			// file.
			doc.XmlResolver = null;
			doc.Load(layoutFile);
			// Without a dialog/layout element the cast yields null and the next line throws
			// NullReferenceException.
			XmlElement layout = (XmlElement)doc.SelectSingleNode("dialog/layout");
			Text = layout.GetAttribute("title");
			// Each item takes a 28-pixel row from y = 12; with three items y ends at 96, so the
			// error label sits at 96, the buttons at 132 and the client height is 166.
			int y = 12;
			foreach (XmlElement item in layout.SelectNodes("item"))
			{
				string tag = item.GetAttribute("tag");
				Control field;
				if (item.GetAttribute("type") == "check")
					field = new CheckBox { Text = item.GetAttribute("label"), Checked = m_Items != null && m_Items.GetCheckState(tag) };
				else
				{
					Controls.Add(new Label { Text = item.GetAttribute("label"), Location = new Point(12, y + 3), Width = 96 });
					// Any type other than check or list becomes a text box.
					if (item.GetAttribute("type") == "list")
					{
						ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
						int selected = 0;
						string[] values = m_Items != null ? m_Items.GetStringListItem(tag, ref selected) : new string[0];
						list.Items.AddRange(values);
						// An index outside the returned values, such as -1, leaves the list with
						// no selection.
						if (selected >= 0 && selected < values.Length) list.SelectedIndex = selected;
						field = list;
					}
					else
						field = new TextBox { Text = m_Items != null ? m_Items.GetStringItem(tag) : "" };
				}
				field.Tag = tag;
				field.Location = new Point(item.GetAttribute("type") == "check" ? 12 : 112, y);
				field.Width = item.GetAttribute("type") == "check" ? 300 : 200;
				Controls.Add(field);
				m_Fields.Add(field);
				y += 28;
			}
			m_Error.SetBounds(12, y, 300, 32);
			m_OK.Location = new Point(156, y + 36);
			m_Cancel.Location = new Point(237, y + 36);
			Controls.AddRange(new Control[] { m_Error, m_OK, m_Cancel });
			ClientSize = new Size(324, y + 70);
		}

		public void DisplayDialog(ISubmitCallback submitter)
		{
			m_Submitter = submitter;
			// Show is modeless and returns at once; the outcome is handled later in OnOK and
			// AsyncSubmitCompleted.
			Show();
		}

		// The submitter may answer at once or later through AsyncSubmitCompleted (after evaluating expressions).
		void OnOK(object sender, EventArgs e)
		{
			List<IPropertyPair> pairs = new List<IPropertyPair>();
			foreach (Control field in m_Fields)
				pairs.Add(new PropertyPair((string)field.Tag, field is CheckBox ? ((CheckBox)field).Checked.ToString() : field.Text));
			m_Failed = false;
			m_Error.Text = "";
			// OK stays disabled while a submit is pending; only AsyncSubmitCompleted(false, ...)
			// enables it again.
			m_OK.Enabled = false;
			// && binds tighter than ||: the dialog closes when there is no submitter, or when
			// SubmitChanges returns true and no failure was reported during it; otherwise it waits
			// for AsyncSubmitCompleted.
			if (m_Submitter == null || m_Submitter.SubmitChanges(pairs.ToArray()) && !m_Failed)
				Close();
		}

		public void AsyncSubmitCompleted(bool canClose, string errorMsg)
		{
			if (canClose)
				Close();
			else
			{
				m_Failed = true;
				m_Error.Text = errorMsg;
				m_OK.Enabled = true;
			}
		}
	}
}
