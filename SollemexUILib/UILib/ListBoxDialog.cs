using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Sollemex.UILib
{
	/// <summary>
	/// A list box in the OK/Cancel dialog frame. The caller reads the selection from ListBoxObject.
	/// </summary>
	public class ListBoxDialog : OKCancelDialog
	{
		private static Size recallSize = new Size(0, 0);
		private ListBox listBox;

		/// <summary>
		/// Size of the last closed ListBoxDialog, so the next one can open at that size.
		/// </summary>
		public static Size RecallSize
		{
			get { return recallSize; }
			set { recallSize = value; }
		}

		public ListBoxDialog(ArrayList items)
		{
			listBox = new ListBox();
			listBox.Name = "listBox";
			listBox.IntegralHeight = false;
			listBox.HorizontalScrollbar = true;
			listBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			if (items != null)
			{
				listBox.Items.AddRange(items.ToArray());
			}
			listBox.DoubleClick += delegate { OkCanelDlgButtonOKAction(); };
			panelWorkArea.Controls.Add(listBox);
			DescriptionVisible = false;
			FormBorderStyle = FormBorderStyle.Sizable;
			ClientSize = new Size(300, 340);
			FormClosed += delegate { recallSize = Size; };
			UIReSize();
		}

		public SelectionMode SelectMode
		{
			get { return listBox.SelectionMode; }
			set { listBox.SelectionMode = value; }
		}

		public ListBox ListBoxObject
		{
			get { return listBox; }
		}

		/// <summary>
		/// Fits the list box to the work area of the dialog's current size.
		/// </summary>
		public void UIReSize()
		{
			PerformLayout();
			Size area = panelWorkArea.ClientSize;
			listBox.Bounds = new Rectangle(6, 2, area.Width - 12, area.Height - 4);
		}
	}
}
