using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sollemex.Utils;

namespace Sollemex.UILib
{
	public class TextChangedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// A text box that takes an integer within IntegerRange. A valid entry updates the value and
	/// raises TextValueChanged; an invalid one is shown in red and leaves the value unchanged.
	/// </summary>
	public class TextBoxIntRangeControl : UserControl
	{
		public delegate void ValueChangedEventHandler(object sender, TextChangedEventArgs e);
		public event ValueChangedEventHandler TextValueChanged;

		private TextBox textBox;
		private Range integerRange = new Range(int.MinValue, int.MaxValue);
		private long textBoxValueInt64;
		private bool textSetInProgress;

		public TextBoxIntRangeControl()
		{
			textBox = new TextBox();
			textBox.Name = "textBox";
			textBox.Dock = DockStyle.Fill;
			textBox.TextChanged += new EventHandler(textBox_TextChanged);
			Controls.Add(textBox);
			Size = new Size(103, 23);
		}

		public Range IntegerRange
		{
			get { return integerRange; }
			set { integerRange = value; }
		}

		/// <summary>
		/// Name of the value (the accessible name of the text box).
		/// </summary>
		public string TextBoxName
		{
			get { return textBox.AccessibleName; }
			set { textBox.AccessibleName = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int TextBoxValue
		{
			get { return (int)textBoxValueInt64; }
			set { TextBoxValueInt64 = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public long TextBoxValueInt64
		{
			get { return textBoxValueInt64; }
			set
			{
				textBoxValueInt64 = value;
				textSetInProgress = true;
				textBox.Text = value.ToString();
				textBox.BackColor = SystemColors.Window;
				textSetInProgress = false;
			}
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			if (textSetInProgress)
			{
				return;
			}
			long value;
			if (long.TryParse(textBox.Text.Trim(), out value) && value >= integerRange.Low && value <= integerRange.High)
			{
				textBoxValueInt64 = value;
				textBox.BackColor = SystemColors.Window;
				if (TextValueChanged != null)
				{
					TextValueChanged(this, new TextChangedEventArgs());
				}
			}
			else
			{
				textBox.BackColor = Color.MistyRose;
			}
		}
	}
}
