/*
 * Shows a text in a form with a monospace text box that scrolls both ways and does not wrap.
 * Setting TextBoxText appends the footer when AppendPgmFooter is true, so set that flag before
 * setting the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sollemex.UtilsBase;

namespace Sollemex.UILib
{
	/// <summary>
	/// A window showing a text; FileName names it in the title bar, ReadOnly stops edits and
	/// AppendPgmFooter adds the program's footer line below the text.
	/// </summary>
	public class TextEditor : Form
	{
		private TextBox textBox;
		private bool appendPgmFooter = true;
		private string fileName = "";

		public TextEditor()
		{
			textBox = new TextBox();
			textBox.Name = "textBox";
			textBox.Multiline = true;
			textBox.ScrollBars = ScrollBars.Both;
			textBox.WordWrap = false;
			textBox.Font = new Font(FontFamily.GenericMonospace, 9F);
			textBox.Dock = DockStyle.Fill;
			Controls.Add(textBox);
			ClientSize = new Size(600, 450);
			StartPosition = FormStartPosition.CenterParent;
			Text = "Text Editor";
		}

		public bool AppendPgmFooter
		{
			get { return appendPgmFooter; }
			set { appendPgmFooter = value; }
		}

		public string TextBoxText
		{
			get { return textBox.Text; }
			set
			{
				string text = value;
				if (appendPgmFooter)
				{
					// The footer is a line break, a horizontal rule, the product name and the
					// current local date and time. Reading TextBoxText back returns the footer as
					// well.
					text += SSUtils.crlf + SSUtils.horzRule + SSUtils.crlf + SSUtils.AppProductName + "  " + DateTime.Now.ToString() + SSUtils.crlf;
				}
				textBox.Text = text;
				// Puts the caret at the start with nothing selected.
				textBox.Select(0, 0);
			}
		}

		public string FileName
		{
			get { return fileName; }
			set
			{
				fileName = value;
				Text = "Text Editor - " + fileName;
			}
		}

		public bool ReadOnly
		{
			get { return textBox.ReadOnly; }
			set { textBox.ReadOnly = value; }
		}
	}
}
