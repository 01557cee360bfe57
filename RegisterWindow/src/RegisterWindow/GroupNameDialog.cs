/*
 * Builds a small fixed-size dialog in code, with a name box, OK and Cancel, and returns the
 * trimmed text through NewGroupName. Uniqueness is checked against the top-level node texts of the
 * two trees passed in, and OK closes the dialog only when the name passes that check.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace RegisterWindow
{
	/// <summary>
	/// Asks for the name of a new or renamed user defined register group. The name must be new to
	/// both trees of the customize dialog; a proposed name ending in "_" gets the first free number.
	/// </summary>
	public class GroupNameDialog : System.Windows.Forms.Form
	{
		private TreeViewAdv SysTree, UserTree;
		private string InitialName;
		private TextBox NameBox = new TextBox();

		public GroupNameDialog(TreeViewAdv SysRegisterTree, TreeViewAdv UserDefinedGroupTree, string InitialName)
		{
			SysTree = SysRegisterTree;
			UserTree = UserDefinedGroupTree;
			this.InitialName = InitialName;
			string Name = InitialName;
			// With InitialName "Group_", the loop tries "Group_1", then "Group_2", and so on,
			// stopping at the first unused name. A name without the trailing "_" is shown
			// unchanged because the condition fails before IsUsed runs.
			for (int i = 1; InitialName.EndsWith("_") && IsUsed(Name = InitialName + i); i++) ;

			Label NameLabel = new Label();
			NameLabel.Text = "&Group name:";
			NameLabel.SetBounds(8, 12, 80, 16);
			NameBox.SetBounds(88, 8, 176, 20);
			NameBox.Text = Name;
			Button OKBtn = new Button(), CancelBtn = new Button();
			OKBtn.Text = "&OK";
			OKBtn.SetBounds(108, 40, 75, 23);
			OKBtn.Click += new EventHandler(OKBtn_Click);
			CancelBtn.Text = "&Cancel";
			CancelBtn.DialogResult = DialogResult.Cancel;
			CancelBtn.SetBounds(189, 40, 75, 23);
			Controls.AddRange(new Control[] { NameLabel, NameBox, OKBtn, CancelBtn });
			AcceptButton = OKBtn;
			CancelButton = CancelBtn;
			ClientSize = new System.Drawing.Size(272, 72);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Register Group Name";
		}

		public string NewGroupName
		{
			get { return NameBox.Text.Trim(); }
		}

		private bool IsUsed(string Name)
		{
			// Only top-level nodes are compared, by exact, case-sensitive text.
			foreach (TreeViewAdv Tree in new TreeViewAdv[] { SysTree, UserTree })
				for (int i = 0; i < Tree.Nodes.Count; i++)
					if (Tree.Nodes[i].Text == Name)
						return true;
			return false;
		}

		private void OKBtn_Click(object sender, EventArgs e)
		{
			// The unchanged initial name is accepted even though it is in use, so renaming a group
			// to its own name succeeds.
			if (NewGroupName.Length == 0 || (NewGroupName != InitialName && IsUsed(NewGroupName)))
			{
				MessageBox.Show(this, "Please enter a new, unique group name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Setting DialogResult closes the modal dialog, while the earlier return keeps it open
			// for another try.
			DialogResult = DialogResult.OK;
		}
	}
}
