/*
 * Shows up to two lines of text in one colour scheme inside the OK/Cancel dialog frame, offering
 * only a Close button. Callers set LineText1, LineText2, the colours and the shared LineFont, then
 * call Initialize to push them into the labels, and ResizeAuto to size the window from the longer
 * line. The font is static, so one setting applies to every instance initialized afterwards.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Sollemex.UILib
{
    /// <summary>
    /// Summary description for MessageBoxExt.
    /// </summary>
    public class MessageBoxExt : OKCancelDialog
    {
        /// <summary>
        /// Shared by all instances; only FontSet, called from Initialize, applies it to the labels,
        /// so a change reaches an instance only when it is next initialized.
        /// </summary>
        private static Font lineFont = Control.DefaultFont;

        private Color lineTextBackColor = Color.White;
        private Color lineTextForeColor = Color.Black;

        private string lineText1 = "";
        private string lineText2 = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lbLine1;
        private System.Windows.Forms.Label lbLine2;

        /// <summary>
        /// A null or empty description hides the description area. Button 2 is hidden and button 1
        /// reads Close, which the OK action below handles.
        /// </summary>
        public MessageBoxExt(string title, string description)
        {
            InitializeComponent();
            panelWorkArea.Controls.Add(tableLayoutPanel1);

            Title = title;
            if (!string.IsNullOrEmpty(description))
            {
                Description = description;
                DescriptionVisible = true;
            }
            else
            {
                DescriptionVisible = false;
            }

            SetButtonVisibility(BUTTONCODE_CANCEL, false);
            SetButtonVisibility(BUTTONCODE_OK, true);

            SetButtonText(BUTTONCODE_OK, "Close");
        }

        public void Initialize()
        {
            // Assigning the current values back through the properties pushes the colours onto the
            // panels and labels, which the field defaults alone never do.
            LineTextBackColor = lineTextBackColor;
            LineTextForeColor = lineTextForeColor;

            lbLine1.Text = lineText1;
            lbLine2.Text = lineText2;

            FontSet();
        }

        /// <summary>
        /// Reads the label texts, so it must run after the texts and font are set. The longer line
        /// is chosen by character count, not by measured width.
        /// </summary>
        public void ResizeAuto()
        {
            string useStr = lbLine1.Text;
            if (useStr.Length < lbLine2.Text.Length)
            {
                useStr = lbLine2.Text;
            }
            
            float fontSizePad = 0.25f;

            float fontSize = lineFont.Size;
            // Smaller fonts get a larger pad and extra W characters as width margin: size 10 or
            // less adds six, up to 18 adds two, larger sizes add none and keep the 0.25 pad.
            if (fontSize <= 10)
            {
                fontSizePad = 0.5f;
                useStr += "WWWWWW";
            }
            else if (fontSize <= 18)
            {
                fontSizePad = 0.5f;
                useStr += "WW";
            }

            Graphics g = this.CreateGraphics();
            SizeF strSize = g.MeasureString(useStr, lineFont);
            Size iSz = strSize.ToSize();

            float strHeight = lineFont.GetHeight();

            SizeF WSize = g.MeasureString("W", lineFont);
            float xPad = WSize.Width;
            g.Dispose();

            // Line multiplier is 1 plus the pad, plus 1 when the lineText2 field (not the label)
            // is non-empty. Example: size 9 with two lines gives 1.5 + 1 = 2.5; with GetHeight of
            // 15, the text area is (int)37.5 = 37 pixels.
            float lineMultiplier = 1 + fontSizePad;
            if (!string.IsNullOrEmpty(lineText2))
            {
                lineMultiplier += 1;
            }


            // Height the base dialog uses outside its work area, plus a 12 pixel margin.
            int nonWorkAreaHeight = HeightOfNonWorkArea();
            nonWorkAreaHeight += 12;

            // Width is the measured text plus one W width on each side; the result sets the whole
            // window Size, frame included.
            int newWidth = iSz.Width + (int)(xPad*2);
            int newHeight = nonWorkAreaHeight + (int)(strHeight * lineMultiplier);
            Size = new Size(newWidth, newHeight);
        }

        public void ColorSchemeReverse()
        {
            // Swaps through the properties so labels and panels repaint in the new colours.
            Color tmpColor = lineTextForeColor;
            LineTextForeColor = lineTextBackColor;
            LineTextBackColor = tmpColor;
        }

        private void FontSet()
        {
            lbLine1.Font = LineFont;
            lbLine2.Font = LineFont;
        }



        //region Base class hooks

        public override void OkCanelDlgButtonOKAction()
        {
            // The OK action always closes this box.
            Close();
        }

        //region Properties
        public string LineText1
        {
            get { return lineText1; }
            set {
                lineText1 = value;
                lbLine1.Text = lineText1;
            }
        }
        public string LineText2
        {
            get { return lineText2; }
            set {
                lineText2 = value;
                lbLine2.Text = lineText2;
            }
        }

        public static Font LineFont
        {
            get { return MessageBoxExt.lineFont; }
            set { MessageBoxExt.lineFont = value; }
        }

        public Color LineTextForeColor
        {
            get { return lineTextForeColor; }
            set
            {
                lineTextForeColor = value;
                lbLine1.ForeColor = lineTextForeColor;
                lbLine2.ForeColor = lineTextForeColor;
            }
        }
        public Color LineTextBackColor
        {
            get { return lineTextBackColor; }
            set
            {
                lineTextBackColor = value;
                // The work area takes the background too, so the whole area behind the lines
                // matches.
                this.panelWorkArea.BackColor = lineTextBackColor;
                this.tableLayoutPanel1.BackColor = lineTextBackColor;
                this.lbLine1.BackColor = lineTextBackColor;
                this.lbLine2.BackColor = lineTextBackColor;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbLine1 = new System.Windows.Forms.Label();
            this.lbLine2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lbLine1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbLine2, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(527, 43);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // lbLine1
            // 
            this.lbLine1.AutoSize = true;
            this.lbLine1.Location = new System.Drawing.Point(3, 0);
            this.lbLine1.Name = "lbLine1";
            this.lbLine1.Size = new System.Drawing.Size(32, 13);
            this.lbLine1.TabIndex = 0;
            this.lbLine1.Text = "Line1";
            // 
            // lbLine2
            // 
            this.lbLine2.AutoSize = true;
            this.lbLine2.Location = new System.Drawing.Point(3, 13);
            this.lbLine2.Name = "lbLine2";
            this.lbLine2.Size = new System.Drawing.Size(32, 13);
            this.lbLine2.TabIndex = 1;
            this.lbLine2.Text = "Line2";
            // 
            // MessageBoxExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(534, 94);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DescriptionVisible = true;
            this.Name = "MessageBoxExt";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
