/*
 * Provides a dialog that captures the next key combination typed into a read-only text box. It
 * edits a clone of the key passed in, or a new key when given null, so the caller's object stays
 * unchanged. The caller reads ResultShortcutKey after OK.
 */
using System.Windows.Forms;
using Sollemex.Utils;

namespace Sollemex.UILib
{
	/// <summary>
	/// Takes the next key pressed (with its modifiers) as the shortcut; OK hands it out as ResultShortcutKey.
	/// </summary>
	public class ShortcutKeyEditor : OKCancelDialog
	{
		private ShortcutKey resultShortcutKey;
		private TextBox tbShortcut;

		public ShortcutKeyEditor(ShortcutKey shortcutKeyIn)
		{
			resultShortcutKey = (shortcutKeyIn != null) ? (ShortcutKey)shortcutKeyIn.Clone() : new ShortcutKey();
			tbShortcut = new TextBox();
			tbShortcut.Name = "tbShortcut";
			tbShortcut.ReadOnly = true;
			tbShortcut.ShortcutsEnabled = false;
			tbShortcut.Location = new System.Drawing.Point(12, 8);
			tbShortcut.Width = 260;
			tbShortcut.Text = resultShortcutKey.ToString();
			tbShortcut.KeyDown += new KeyEventHandler(tbShortcut_KeyDown);
			panelWorkArea.Controls.Add(tbShortcut);
			Text = "Shortcut Key Editor";
			Title = "Shortcut Key";
			Description = "Press the key combination for the shortcut.";
			RePerformLayout();
		}

		public ShortcutKey ResultShortcutKey
		{
			get { return resultShortcutKey; }
		}

		private void tbShortcut_KeyDown(object sender, KeyEventArgs e)
		{
			// Suppressing the press keeps it away from the text box. A lone Ctrl, Shift or Alt
			// (Keys.Menu) is skipped so the user can hold modifiers down. KeyData then holds the
			// key with its modifiers, e.g. Keys.F5 | Keys.Control.
			e.SuppressKeyPress = true;
			e.Handled = true;
			Keys keyCode = e.KeyCode;
			if (keyCode == Keys.ControlKey || keyCode == Keys.ShiftKey || keyCode == Keys.Menu)
			{
				return;
			}
			resultShortcutKey.Key = e.KeyData;
			tbShortcut.Text = resultShortcutKey.ToString();
		}
	}
}
