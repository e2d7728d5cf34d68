/*
 * Builds a dialog form in code: a header with a title and a description, a bottom strip with a
 * status line and OK/Cancel buttons, and a fill panel between them that subclasses populate.
 * Subclasses add controls to panelWorkArea and then call RePerformLayout. RePerformLayout grows
 * the client area to fit those controls and right-aligns the buttons, and OnLoad runs it again
 * before the dialog shows. OK goes through the overridable OkCanelDlgButtonOKAction, and the
 * buttons are addressed by the codes 1 and 2.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sollemex.UtilsBase;

namespace Sollemex.UILib
{
	/// <summary>
	/// Base dialog: a header (Title, Description), the work area panel the subclasses fill,
	/// a status line and the buttons 1 (OK) and 2 (Cancel).
	/// </summary>
	public class OKCancelDialog : Form
	{
		/// <summary>
		/// These button codes are the only values ButtonGet recognises. Any other code gives null.
		/// </summary>
		public const int BUTTONCODE_OK = 1;
		public const int BUTTONCODE_CANCEL = 2;

		protected Panel panelWorkArea;
		private Panel panelHeader;
		private Label lbTitle;
		private Label lbDescription;
		private Panel panelBottom;
		private Label lbStatusMessage;
		private Button btOK;
		private Button btCancel;
		/// <summary>
		/// Mirrors btCancel.Visible, so ButtonsArrange knows whether to reserve room for Cancel.
		/// </summary>
		private bool descriptionVisible = true;
		private bool cancelVisible = true;

		public OKCancelDialog()
		{
			panelWorkArea = new Panel();
			panelHeader = new Panel();
			lbTitle = new Label();
			lbDescription = new Label();
			panelBottom = new Panel();
			lbStatusMessage = new Label();
			btOK = new Button();
			btCancel = new Button();
			SuspendLayout();

			panelHeader.Dock = DockStyle.Top;
			panelHeader.Size = new Size(292, 40);
			panelHeader.Name = "panelHeader";
			lbTitle.AutoSize = true;
			lbTitle.Font = new Font(Control.DefaultFont, FontStyle.Bold);
			lbTitle.Location = new Point(6, 4);
			lbTitle.Name = "lbTitle";
			lbDescription.AutoSize = true;
			lbDescription.Location = new Point(6, 21);
			lbDescription.Name = "lbDescription";
			panelHeader.Controls.Add(lbTitle);
			panelHeader.Controls.Add(lbDescription);

			panelWorkArea.Dock = DockStyle.Fill;
			panelWorkArea.Name = "panelWorkArea";

			panelBottom.Dock = DockStyle.Bottom;
			panelBottom.Size = new Size(292, 32);
			panelBottom.Name = "panelBottom";
			lbStatusMessage.AutoEllipsis = true;
			lbStatusMessage.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			lbStatusMessage.Location = new Point(6, 9);
			lbStatusMessage.Size = new Size(118, 15);
			lbStatusMessage.Name = "lbStatusMessage";
			btOK.Text = "OK";
			btOK.Name = "btOK";
			btOK.Size = new Size(75, 23);
			btOK.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			btOK.Location = new Point(130, 5);
			btOK.DialogResult = DialogResult.OK;
			btOK.Click += new EventHandler(btOK_Click);
			btCancel.Text = "Cancel";
			btCancel.Name = "btCancel";
			btCancel.Size = new Size(75, 23);
			btCancel.Anchor = AnchorStyles.Right | AnchorStyles.Top;
			btCancel.Location = new Point(211, 5);
			btCancel.DialogResult = DialogResult.Cancel;
			btCancel.Click += new EventHandler(btCancel_Click);
			panelBottom.Controls.Add(lbStatusMessage);
			panelBottom.Controls.Add(btOK);
			panelBottom.Controls.Add(btCancel);

			// Docked controls are laid out in reverse order of addition. Adding the fill panel
			// first means it is placed last and takes the space left between the header and the
			// bottom panel.
			Controls.Add(panelWorkArea);
			Controls.Add(panelBottom);
			Controls.Add(panelHeader);
			// Makes the Escape key press btCancel.
			CancelButton = btCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(292, 180);
			ResumeLayout(false);
		}

		/// <summary>
		/// Header text shown above the work area (the title bar shows Form.Text).
		/// </summary>
		public string Title
		{
			get { return lbTitle.Text; }
			set { lbTitle.Text = value; }
		}

		public string Description
		{
			get { return lbDescription.Text; }
			set { lbDescription.Text = value; }
		}

		public bool DescriptionVisible
		{
			get { return descriptionVisible; }
			set
			{
				descriptionVisible = value;
				lbDescription.Visible = value;
				// The header shrinks from 40 to 22 pixels when the description is hidden, which
				// leaves room for the title line only.
				panelHeader.Height = value ? 40 : 22;
			}
		}

		public void StatusMessageSet(string msg)
		{
			StatusMessageSet(msg, Severity.Info, false);
		}

		public void StatusMessageSet(string msg, Severity severity)
		{
			StatusMessageSet(msg, severity, false);
		}

		/// <summary>
		/// Shows msg in the status line, coloured by severity; when log is set it also goes to the app log.
		/// </summary>
		public void StatusMessageSet(string msg, Severity severity, bool log)
		{
			// Info and any other severity keep the system text colour. Only Error and Warning
			// change it.
			Color foreColor = SystemColors.ControlText;
			if (severity == Severity.Error)
			{
				foreColor = Color.Red;
			}
			else if (severity == Severity.Warning)
			{
				foreColor = Color.DarkOrange;
			}
			lbStatusMessage.ForeColor = foreColor;
			lbStatusMessage.Text = msg;
			if (log)
			{
				SSUtils.WriteMessageToAppLog(msg);
			}
		}

		private Button ButtonGet(int buttonCode)
		{
			if (buttonCode == BUTTONCODE_OK)
			{
				return btOK;
			}
			if (buttonCode == BUTTONCODE_CANCEL)
			{
				return btCancel;
			}
			return null;
		}

		public void SetButtonVisibility(int buttonCode, bool visible)
		{
			// buttonCode must be 1 or 2, because ButtonGet returns null for any other value.
			ButtonGet(buttonCode).Visible = visible;
			if (buttonCode == BUTTONCODE_CANCEL)
			{
				cancelVisible = visible;
			}
			// Rearranging the buttons moves OK to the right edge when Cancel is hidden.
			ButtonsArrange();
		}

		public void SetButtonText(int buttonCode, string text)
		{
			ButtonGet(buttonCode).Text = text;
		}

		/// <summary>
		/// Button 1 (OK) calls this. By default it ends the dialog with DialogResult.OK.
		/// </summary>
		public virtual void OkCanelDlgButtonOKAction()
		{
			// On a modal form, setting DialogResult ends ShowDialog. A modeless form has to be
			// closed explicitly.
			DialogResult = DialogResult.OK;
			if (!Modal)
			{
				Close();
			}
		}

		/// <summary>
		/// Because btOK has DialogResult.OK, the click sets the form's DialogResult before this
		/// handler runs. An override therefore keeps a modal dialog open only by resetting
		/// DialogResult.
		/// </summary>
		private void btOK_Click(object sender, EventArgs e)
		{
			OkCanelDlgButtonOKAction();
		}

		private void btCancel_Click(object sender, EventArgs e)
		{
			// A modal dialog is already closed by btCancel's DialogResult, so only a modeless one
			// needs this explicit Close.
			if (!Modal)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		/// <summary>
		/// Height of the window (frame included) outside the work area.
		/// </summary>
		public int HeightOfNonWorkArea()
		{
			// Height minus ClientSize.Height is the frame and title bar; the two panels are added
			// to that. Ex: a 219-pixel window with a 180-pixel client area and panels of 40 and 32
			// gives 39 + 72 = 111.
			return Height - ClientSize.Height + panelHeader.Height + panelBottom.Height;
		}

		/// <summary>
		/// Lays the dialog out again: the buttons to the right edge, and the window grown so the
		/// work area holds its controls.
		/// </summary>
		public void RePerformLayout()
		{
			int workWidth = 0;
			int workHeight = 0;
			foreach (Control control in panelWorkArea.Controls)
			{
				// AutoSize controls report their wanted size through PreferredSize.
				Size size = control.AutoSize ? control.PreferredSize : control.Size;
				workWidth = Math.Max(workWidth, control.Left + size.Width);
				workHeight = Math.Max(workHeight, control.Top + size.Height);
			}
			// Neither dimension ever shrinks. The width also covers the controls and two buttons
			// plus 18 pixels of margin. Ex: controls reaching x 372 in a 292-wide dialog widen it
			// to 372.
			int width = Math.Max(ClientSize.Width, Math.Max(workWidth, 2 * btOK.Width + 18));
			int height = Math.Max(ClientSize.Height, workHeight + panelHeader.Height + panelBottom.Height);
			ClientSize = new Size(width, height);
			ButtonsArrange();
			PerformLayout();
		}

		private void ButtonsArrange()
		{
			// Works leftward from 6 pixels inside the right edge, with 6-pixel gaps, and the
			// status label gets the width left of OK. Ex: a 292-wide panel puts Cancel at 211, OK
			// at 130 and gives the label 118.
			int right = panelBottom.ClientSize.Width - 6;
			if (cancelVisible)
			{
				btCancel.Left = right - btCancel.Width;
				right = btCancel.Left - 6;
			}
			btOK.Left = right - btOK.Width;
			lbStatusMessage.Width = Math.Max(0, btOK.Left - 12);
		}

		protected override void OnLoad(EventArgs e)
		{
			// Layout runs before base.OnLoad, so Load handlers see the final size.
			RePerformLayout();
			base.OnLoad(e);
		}
	}
}
