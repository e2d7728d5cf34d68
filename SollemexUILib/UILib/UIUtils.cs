/*
 * Builds small modal dialogs on the spot and returns their results: list pickers and a reorder
 * list on ListBoxDialog, and text, size and colour-pair editors on EZDialog. Each helper creates
 * its dialog in a using block, adds controls, lays them out and shows the dialog modally. It reads
 * the controls only when the result is OK. Otherwise it returns a cancel value that differs per
 * helper: -1, null, an empty array, DIALOG_CANCELLED or a width of -1. The file dialog helpers
 * copy settings from a FileDialogParms and write the chosen name back into it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Sollemex.Utils;
using Sollemex.UtilsBase;

namespace Sollemex.UILib
{
	/// <summary>
	/// EZ dialogs: each builds a small dialog, shows it modally and hands back the result or the
	/// cancel value.
	/// </summary>
	public static class UIUtils
	{
		public const string DIALOG_CANCELLED = SSUtils.DIALOG_CANCELLED;
		public const int DIALOGINT_CANCELLED = -1;

		/// <summary>
		/// Indexed by RenderAttrs.RenderStyle, so the order 0 to 3 fixes what each stored style
		/// number means.
		/// </summary>
		public static string[] RenderAttrsStyleNames = new string[] { "Solid Color", "Linear Gradient", "Radial Gradient", "Image" };

		public static Size LabelDefaultSize = new Size(100, Control.DefaultFont.Height);

		/// <summary>
		/// ColorGroupAppDefault returns this same instance every time, so any change made through
		/// it is seen by all callers.
		/// </summary>
		private static ColorGroup colorGroupAppDefault = new ColorGroup() { Name = "Application Default", Color1 = SystemColors.ControlText, Color2 = SystemColors.Control };

		public static ColorGroup ColorGroupAppDefault
		{
			get { return colorGroupAppDefault; }
		}

		/// <summary>
		/// Ex: "Arial, 36pt, Bold"
		/// </summary>
		public static string FontAttributesForPrint(Font font)
		{
			// Style prints combined flags joined by commas, e.g. "Bold, Italic", and a plain font
			// as "Regular".
			return font.FontFamily.Name + ", " + font.SizeInPoints.ToString() + "pt, " + font.Style.ToString();
		}

		private static ListBoxDialog ListBoxDialogCreate(string title, ArrayList items, SelectionMode mode, int height, int width)
		{
			ListBoxDialog dlg = new ListBoxDialog(items);
			dlg.Text = title;
			dlg.Title = title;
			dlg.SelectMode = mode;
			// A zero or negative value keeps the 300 by 340 client size set by ListBoxDialog.
			// UIReSize then fits the list to the resulting size.
			if (height > 0)
			{
				dlg.Height = height;
			}
			if (width > 0)
			{
				dlg.Width = width;
			}
			dlg.UIReSize();
			return dlg;
		}

		private static int[] SelectedIndicesGet(ListBox listBox)
		{
			// Reads the selection while the dialog still exists. With nothing selected the array
			// is empty.
			int[] selects = new int[listBox.SelectedIndices.Count];
			listBox.SelectedIndices.CopyTo(selects, 0);
			return selects;
		}

		/// <summary>
		/// Returns the index picked, or -1.
		/// </summary>
		public static int EZListBoxDialog(string title, ArrayList items)
		{
			return EZListBoxDialog(title, items, 0, 0);
		}

		/// <summary>
		/// Returns the index picked, or -1. A height or width of 0 keeps the dialog's own.
		/// </summary>
		public static int EZListBoxDialog(string title, ArrayList items, int height, int width)
		{
			int selected = -1;
			using (ListBoxDialog dlg = ListBoxDialogCreate(title, items, SelectionMode.One, height, width))
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// SelectedIndex is -1 when OK is pressed with nothing selected, which is the
					// same value as a cancel. Double-clicking an item also counts as OK.
					selected = dlg.ListBoxObject.SelectedIndex;
				}
			}
			return selected;
		}

		/// <summary>
		/// Returns the indexes picked, or null when cancelled.
		/// </summary>
		public static int[] EZListBoxDialogMultiSelect(string title, string[] items)
		{
			int[] selects = null;
			using (ListBoxDialog dlg = ListBoxDialogCreate(title, new ArrayList(items), SelectionMode.MultiExtended, 0, 0))
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// OK with nothing selected gives an empty array, while cancel gives null.
					selects = SelectedIndicesGet(dlg.ListBoxObject);
				}
			}
			return selects;
		}

		/// <summary>
		/// Returns the indexes picked; none when cancelled.
		/// </summary>
		public static int[] EZMultiSelectionDialog(ArrayList items, string title, SelectionMode mode)
		{
			// Starts empty, so both a cancel and an OK with nothing selected return a zero-length
			// array.
			int[] selects = new int[0];
			using (ListBoxDialog dlg = ListBoxDialogCreate(title, items, mode, 0, 0))
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					selects = SelectedIndicesGet(dlg.ListBoxObject);
				}
			}
			return selects;
		}

		/// <summary>
		/// The user moves items up and down; returns the list in the new order, or null when cancelled.
		/// </summary>
		public static ArrayList EZListReorderDialog(string title, ArrayList items, int height, int width)
		{
			ArrayList result = null;
			using (ListBoxDialog dlg = ListBoxDialogCreate(title, items, SelectionMode.One, height, width))
			{
				ListBox listBox = dlg.ListBoxObject;
				ToolStrip toolStrip = new ToolStrip();
				toolStrip.Name = "toolStripReorder";
				toolStrip.Dock = DockStyle.Top;
				// Both buttons show the UpDownArrows image. Each one moves the selected item one
				// place.
				toolStrip.Items.Add("Up", Properties.Resources.UpDownArrows, delegate { ListItemMove(listBox, -1); }).Name = "btUp";
				toolStrip.Items.Add("Down", Properties.Resources.UpDownArrows, delegate { ListItemMove(listBox, 1); }).Name = "btDown";
				dlg.Controls.Add(toolStrip);
				// Index 1 puts the strip just behind the work area in docking order. It docks
				// after the header and bottom panels but before the fill panel, so it sits under
				// the header and the list area shrinks; UIReSize then refits the list.
				dlg.Controls.SetChildIndex(toolStrip, 1);
				dlg.UIReSize();
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// Copies the items in their final order. The entries are the same objects the
					// caller passed in.
					result = new ArrayList(listBox.Items);
				}
			}
			return result;
		}

		private static void ListItemMove(ListBox listBox, int step)
		{
			int index = listBox.SelectedIndex;
			int newIndex = index + step;
			// Nothing moves without a selection or past either end. Ex: with 3 items and index 2
			// selected, step 1 gives 3, which is out of range, so the list stays as it is.
			if (index == -1 || newIndex < 0 || newIndex >= listBox.Items.Count)
			{
				return;
			}
			object item = listBox.Items[index];
			listBox.Items.RemoveAt(index);
			listBox.Items.Insert(newIndex, item);
			// Reselecting the moved item lets repeated clicks keep moving it.
			listBox.SelectedIndex = newIndex;
		}

		/// <summary>
		/// Returns the text entered, or DIALOG_CANCELLED. With browseButton a Browse button fills
		/// the text from an open file dialog (checkFileExists passed on to it).
		/// </summary>
		public static string EZTextBoxDialog(string title, string prompt, string initialText, bool browseButton, bool checkFileExists)
		{
			// Callers compare the result with DIALOG_CANCELLED to tell a cancel apart from any
			// entered text.
			string result = DIALOG_CANCELLED;
			using (EZDialog dlg = new EZDialog(title, prompt))
			{
				TextBox textBox = new TextBox();
				textBox.Name = "tbText";
				textBox.Location = new Point(12, 8);
				textBox.Width = 360;
				textBox.Text = initialText;
				dlg.WorkArea.Controls.Add(textBox);
				if (browseButton)
				{
					Button btBrowse = new Button();
					btBrowse.Name = "btBrowse";
					btBrowse.Text = "Browse...";
					btBrowse.Location = new Point(12, 36);
					// The file dialog starts from the current text and replaces it only on OK. The
					// outer dialog stays open.
					btBrowse.Click += delegate
					{
						using (OpenFileDialog ofd = new OpenFileDialog())
						{
							ofd.FileName = textBox.Text;
							ofd.CheckFileExists = checkFileExists;
							if (ofd.ShowDialog() == DialogResult.OK)
							{
								textBox.Text = ofd.FileName;
							}
						}
					};
					dlg.WorkArea.Controls.Add(btBrowse);
				}
				// Layout runs after the controls are added, so the dialog grows to hold the
				// 360-wide text box.
				dlg.RePerformLayout();
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					result = textBox.Text;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the size entered; when cancelled its Width is DIALOGINT_CANCELLED.
		/// </summary>
		public static Size EZSizeDialog(Size sizeIn)
		{
			// Both parts are -1 on cancel. An entered size can't be negative, because the
			// spinners' minimum is 0.
			Size result = new Size(DIALOGINT_CANCELLED, DIALOGINT_CANCELLED);
			using (EZDialog dlg = new EZDialog("Size", "Width, Height (pixels)"))
			{
				NumericUpDown nudWidth = SizeUpDownCreate("nudWidth", sizeIn.Width, 12);
				// The two spinners share one row, width at x 12 and height at x 100.
				NumericUpDown nudHeight = SizeUpDownCreate("nudHeight", sizeIn.Height, 100);
				dlg.WorkArea.Controls.Add(nudWidth);
				dlg.WorkArea.Controls.Add(nudHeight);
				dlg.RePerformLayout();
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					result = new Size((int)nudWidth.Value, (int)nudHeight.Value);
				}
			}
			return result;
		}

		private static NumericUpDown SizeUpDownCreate(string name, int value, int left)
		{
			NumericUpDown nud = new NumericUpDown();
			nud.Name = name;
			nud.Maximum = 100000;
			nud.Location = new Point(left, 8);
			nud.Width = 80;
			// Negative parts are raised to 0, the default Minimum of NumericUpDown, because Value
			// must lie between Minimum and Maximum.
			nud.Value = Math.Max(0, value);
			return nud;
		}

		/// <summary>
		/// Edits the two colours of a copy of colorGroup; returns it, or null when cancelled.
		/// </summary>
		public static ColorGroup EZColorGroupDialog(ColorGroup colorGroup, string color1Label, string color2Label)
		{
			ColorGroup result = null;
			// Edits go to a clone, so a cancel leaves colorGroup untouched. The clone is returned
			// only on OK.
			ColorGroup edited = (ColorGroup)colorGroup.Clone();
			using (EZDialog dlg = new EZDialog(colorGroup.Name, "Click a color to change it."))
			{
				Button bt1 = ColorButtonCreate("btColor1", color1Label, edited.Color1, 8);
				Button bt2 = ColorButtonCreate("btColor2", color2Label, edited.Color2, 40);
				// ColorPick returns the old colour when its own dialog is cancelled, so the
				// assignment then leaves the value as it was.
				bt1.Click += delegate { edited.Color1 = ColorPick(bt1); };
				bt2.Click += delegate { edited.Color2 = ColorPick(bt2); };
				dlg.WorkArea.Controls.Add(bt1);
				dlg.WorkArea.Controls.Add(bt2);
				dlg.RePerformLayout();
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					result = edited;
				}
			}
			return result;
		}

		private static Button ColorButtonCreate(string name, string text, Color color, int top)
		{
			Button bt = new Button();
			bt.Name = name;
			bt.Text = text;
			bt.Location = new Point(12, top);
			bt.Width = 160;
			// ColorSwatchSet paints this 16 by 16 bitmap to show the colour beside the label.
			bt.Image = new Bitmap(16, 16);
			bt.ImageAlign = ContentAlignment.MiddleLeft;
			ColorSwatchSet(bt, color);
			return bt;
		}

		private static void ColorSwatchSet(Button bt, Color color)
		{
			// Tag keeps the colour shown, so ColorPick can start from it.
			bt.Tag = color;
			using (Graphics g = Graphics.FromImage(bt.Image))
			{
				g.Clear(color);
			}
			// Invalidate repaints the button with the new swatch.
			bt.Invalidate();
		}

		private static Color ColorPick(Button bt)
		{
			Color color = (Color)bt.Tag;
			using (ColorDialog cd = new ColorDialog())
			{
				cd.Color = color;
				if (cd.ShowDialog() == DialogResult.OK)
				{
					color = cd.Color;
					ColorSwatchSet(bt, color);
				}
			}
			return color;
		}

		public static DialogResult EZOpenFileDialog(FileDialogParms dp)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				return FileDialogRun(dlg, dp);
			}
		}

		public static DialogResult EZSaveFileDialog(FileDialogParms dp)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				// OverwritePrompt exists only on SaveFileDialog, so it is set here, outside the
				// shared setup.
				dlg.OverwritePrompt = dp.OverwritePrompt;
				return FileDialogRun(dlg, dp);
			}
		}

		private static DialogResult FileDialogRun(FileDialog dlg, FileDialogParms dp)
		{
			dlg.FileName = dp.FileName;
			dlg.InitialDirectory = dp.InitialDirectory;
			dlg.Title = dp.Title;
			dlg.DefaultExt = dp.DefaultExt;
			dlg.Filter = dp.Filter;
			DialogResult result = dlg.ShowDialog();
			if (result == DialogResult.OK)
			{
				// dp is updated only on OK. On cancel it keeps the name it was given.
				dp.FileName = dlg.FileName;
			}
			return result;
		}
	}

	/// <summary>
	/// The OK/Cancel frame the EZ dialogs put their controls in.
	/// </summary>
	internal class EZDialog : OKCancelDialog
	{
		public EZDialog(string title, string description)
		{
			Text = title;
			Title = title;
			Description = description;
		}

		/// <summary>
		/// Exposes the protected work area so the static helpers can add controls to it.
		/// </summary>
		public Panel WorkArea
		{
			get { return panelWorkArea; }
		}
	}
}
