/*
 * Shows a dialog where the user picks two colors, a gradient mode, an output size and an image
 * format, previews the gradient, and saves it as an image file. Property setters and the private
 * *Changed methods copy field values into the controls. The control event handlers copy values
 * back into the fields and call SampleRefresh to redraw the preview. The constructor fills the
 * combo boxes before selecting their indexes. It sets initDone last, so the first preview is drawn
 * only after every control holds its starting value.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Sollemex.Utils;
using Sollemex.UtilsBase;

namespace Sollemex.UILib
{
	/// <summary>
	/// This class supplies a way to create a linear gradient type image and save it to a file
	/// </summary>
	public class GradientImageCreator : OKCancelDialog
    {

		private Color color1 = Color.Black;

		private Color color2 = Color.Blue;
		/// <summary>
		/// Index into the gradient mode names and the comboBoxGradientStyle items; it is passed
		/// unchanged to SSUtils.GradientRectCreate.
		/// </summary>
		private int linearGradientModeIndex = 0;
		private Size outImageSize = new Size(400, 300);
        private string fileNameOut = "";
        private string[] gradientModeNames = new string[0];
        /// <summary>
        /// Indexes both SSUtils.ImageFormatTypes and SSUtils.ImageFormatNames, so the format
        /// handler relies on those two arrays being parallel.
        /// </summary>
        private int imageFormatIndex = 0;
        private ImageFormat imageformatOut = ImageFormat.Png;
        /// <summary>
        /// Stays false while the constructor sets combo indexes, because each SelectedIndex change
        /// raises a handler that calls SampleRefresh before the colors are in place.
        /// </summary>
        private bool initDone = false;

        /// <summary>
        /// C1 color
        /// </summary>
        public Color Color1
        {
            get
            {
                return color1;
            }
            set
            {
                color1 = value;
                // Only the swatch label changes here; the preview keeps its old image until
                // SampleRefresh runs.
                Color1Changed();
            }
        }


        /// <summary>
        /// C2 color
        /// </summary>
        public Color Color2
        {
            get
            {
                return color2;
            }
            set
            {
                color2 = value;
                Color2Changed();
            }
        }


        public Size OutImageSize
        {
            get
            {
                return outImageSize;
            }
            set
            {
                outImageSize = value;
                OutImageSizeChanged();
            }
        }


        public string FileNameOut
        {
            get
            {
                return fileNameOut;
            }
            set
            {
                fileNameOut = value;
            }
        }

        public int ImageFormatIndex
        {
            get
            {
                return imageFormatIndex;
            }
            set
            {
                imageFormatIndex = value;
                // Setting the combo's SelectedIndex to a different value raises
                // comboBoxImgFormat_SelectedIndexChanged, which re-derives imageformatOut and may
                // rewrite the file name extension.
                ImageFormatChanged();
            }
        }

		public int LinearGradientModeIndex
		{
			get
			{
				return linearGradientModeIndex;
			}
			set
			{
				linearGradientModeIndex = value;
				// The combo's change handler reads the index back and redraws the preview.
				LinearGradientModeChanged();
			}
		}


		public ImageFormat ImageformatOut
        {
            get
            {
                return imageformatOut;
            }
            set
            {
                imageformatOut = value;
                // The index is looked up by the format's position in SSUtils.ImageFormatTypes, so
                // the index, the format and the combo box stay consistent.
                ImageFormatIndex = Array.IndexOf(SSUtils.ImageFormatTypes, value);
            }
        }


        public GradientImageCreator()
		{
			InitializeComponent();

			// Adding the designer-built layout to the inherited work area takes it out of the
			// form's own control list and places it inside the dialog frame.
			panelWorkArea.Controls.Add(tableLayoutPanel1);

			DescriptionVisible = false;
			SetButtonVisibility(BUTTONCODE_CANCEL, false);

			//linear gradient mode names (enum)
			gradientModeNames = SSUtils.EnumGetValuesStrings(typeof(LinearGradientMode));
            // Sets the drop-down height to the item count, so the whole list shows without
            // scrolling.
            comboBoxGradientStyle.MaxDropDownItems = gradientModeNames.Length;
            comboBoxGradientStyle.Items.Clear();
            comboBoxGradientStyle.Items.AddRange(gradientModeNames);

            //ImageFormat types (enum) 
            comboBoxImgFormat.MaxDropDownItems = SSUtils.ImageFormatNames.Length;
            comboBoxImgFormat.Items.Clear();
            comboBoxImgFormat.Items.AddRange(SSUtils.ImageFormatNames);

            // Items are already filled at this point; selecting index 0 on an empty combo box
            // would be out of range.
            LinearGradientModeChanged();
            ImageFormatChanged();
            tbImageSize.Text = outImageSize.ToString();

			Color1Changed();
			Color2Changed();

			// From here on SampleRefresh renders. Handlers fired earlier by the SelectedIndex
			// assignments returned without drawing.
			initDone = true;

            SampleRefresh();
        }


        private void Color1Changed()
        {
            lbBgndColorC1.BackColor = color1;
        }

		private void Color2Changed()
        {
            lbBgndColorC2.BackColor = color2;
        }


		private void OutImageSizeChanged()
        {
            tbImageSize.Text = outImageSize.ToString();
        }


		private void LinearGradientModeChanged()
        {
			comboBoxGradientStyle.SelectedIndex = linearGradientModeIndex;
        }


		private void ImageFormatChanged()
        {
            comboBoxImgFormat.SelectedIndex = imageFormatIndex;
        }



        private void btBgndColorEdit_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current colors, and a null result leaves everything
            // unchanged. The fields are written directly, so both swatches update and the preview
            // is redrawn once.
            ColorGroup refcolorgroup = UIUtils.EZColorGroupDialog(new ColorGroup() { Color1 = color1, Color2 = color2, Name = "Edit Colors C1/C2" }, "Color1 (C1)", "Color2 (C2)");
            
			if(refcolorgroup != null)
            {
                color1 = refcolorgroup.Color1;
                color2 = refcolorgroup.Color2;
                Color1Changed();
                Color2Changed();
                SampleRefresh();
            }
        }

        private void comboBoxGradientStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            linearGradientModeIndex = comboBoxGradientStyle.SelectedIndex;

            SampleRefresh();
        }



        private void btFileSave_Click(object sender, EventArgs e)
        {
            // Renders at the full output size rather than the preview size. The bitmap is disposed
            // as soon as the save helper returns, whatever its result.
            Bitmap refimage = SSUtils.GradientRectCreate(color1, color2, outImageSize, linearGradientModeIndex);
            
			string fileresult = SSUtils.SaveAsImageFileWithDialog(fileNameOut, refimage, imageFormatIndex);
            refimage.Dispose();
            // Three outcomes: an empty result means failure, the DIALOG_CANCELLED value means the
            // user backed out, and anything else is the path that was written.
            if (string.IsNullOrEmpty(fileresult))
            {
                tbFileSaveName.Text = "";
                StatusMessageSet("Not saved. Check Session Log for errors.", Severity.Warning);
                return;
            }

            if (fileresult == UIUtils.DIALOG_CANCELLED)
            {
                tbFileSaveName.Text = "";
                StatusMessageSet("Save Canceled.", Severity.Info);
                return;
            }

            // The saved path is kept and passed to the next save call, and the format combo keeps
            // its extension in step.
            fileNameOut = fileresult;
            tbFileSaveName.Text = fileNameOut;
            StatusMessageSet("Image file Saved.", Severity.Info);
        }

        private void comboBoxImgFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            imageFormatIndex = comboBoxImgFormat.SelectedIndex;
            // The format object is taken from the same index as the combo selection, so the format
            // used for saving follows the list.
            imageformatOut = SSUtils.ImageFormatTypes[imageFormatIndex];

            //If set before Save to File and user changes combo selection, keep matching file name extension in sync
            if(!String.IsNullOrEmpty(fileNameOut))
            {
                string formatName = SSUtils.ImageFormatNames[imageFormatIndex];
                // For example, if the format name at the index were bmp, "out.png" would become
                // "out.bmp".
                fileNameOut = Path.ChangeExtension(fileNameOut, "." + formatName);
            }
        }

        private void btImageSize_Click(object sender, EventArgs e)
        {
            Size refsize = UIUtils.EZSizeDialog(outImageSize);
            // A cancelled size dialog is signalled by the DIALOGINT_CANCELLED value in Width, not
            // by a separate flag.
            if (refsize.Width == UIUtils.DIALOGINT_CANCELLED)
            {
                return;
            }

            // A zero width or height is rejected with an error status, and outImageSize keeps its
            // previous value.
            if(SSUtils.SizeHasAZeroValue(refsize))
            {
                StatusMessageSet("Error: Zero(0) value not allowed.", Severity.Error);
                return;
            }

			outImageSize = refsize;
			OutImageSizeChanged();
		}

        /// <summary>
        /// Render sample gradient to panelSample
        /// </summary>
        public void SampleRefresh()
        {
			if (initDone == false)
			{
				return;
			}

			// The preview is rendered at the output size, and panelSample's Stretch layout scales
			// it to fit the panel.
			Image refimage = SSUtils.GradientRectCreate(color1, color2, outImageSize, linearGradientModeIndex);
            // The old image is captured before the swap and disposed only after the panel stops
            // referencing it, so the panel never paints a disposed image.
            Image oldimage = panelSample.BackgroundImage;
            panelSample.BackgroundImage = refimage;
            if (oldimage != null)
                oldimage.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.panelWork = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.tbFileSaveName = new System.Windows.Forms.TextBox();
			this.tbImageSize = new System.Windows.Forms.TextBox();
			this.btImageSize = new System.Windows.Forms.Button();
			this.label32 = new System.Windows.Forms.Label();
			this.panelSample = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxImgFormat = new System.Windows.Forms.ComboBox();
			this.btFileSave = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.comboBoxGradientStyle = new System.Windows.Forms.ComboBox();
			this.btBgndColorEdit = new System.Windows.Forms.Button();
			this.lbBgndColorC2 = new System.Windows.Forms.Label();
			this.lbBgndColorC1 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lbScreenBackgnd = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panelWork.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelWork
			// 
			this.panelWork.Controls.Add(this.label2);
			this.panelWork.Controls.Add(this.tbFileSaveName);
			this.panelWork.Controls.Add(this.tbImageSize);
			this.panelWork.Controls.Add(this.btImageSize);
			this.panelWork.Controls.Add(this.label32);
			this.panelWork.Controls.Add(this.panelSample);
			this.panelWork.Controls.Add(this.label1);
			this.panelWork.Controls.Add(this.comboBoxImgFormat);
			this.panelWork.Controls.Add(this.btFileSave);
			this.panelWork.Controls.Add(this.label12);
			this.panelWork.Controls.Add(this.comboBoxGradientStyle);
			this.panelWork.Controls.Add(this.btBgndColorEdit);
			this.panelWork.Controls.Add(this.lbBgndColorC2);
			this.panelWork.Controls.Add(this.lbBgndColorC1);
			this.panelWork.Controls.Add(this.label8);
			this.panelWork.Controls.Add(this.lbScreenBackgnd);
			this.panelWork.Location = new System.Drawing.Point(3, 38);
			this.panelWork.Name = "panelWork";
			this.panelWork.Size = new System.Drawing.Size(440, 200);
			this.panelWork.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 170);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 13);
			this.label2.TabIndex = 361;
			this.label2.Text = "Saved to:";
			// 
			// tbFileSaveName
			// 
			this.tbFileSaveName.Location = new System.Drawing.Point(71, 167);
			this.tbFileSaveName.Name = "tbFileSaveName";
			this.tbFileSaveName.ReadOnly = true;
			this.tbFileSaveName.Size = new System.Drawing.Size(361, 21);
			this.tbFileSaveName.TabIndex = 70;
			// 
			// tbImageSize
			// 
			this.tbImageSize.AccessibleName = "Image Size ";
			this.tbImageSize.Location = new System.Drawing.Point(11, 100);
			this.tbImageSize.Name = "tbImageSize";
			this.tbImageSize.ReadOnly = true;
			this.tbImageSize.Size = new System.Drawing.Size(203, 21);
			this.tbImageSize.TabIndex = 30;
			// 
			// btImageSize
			// 
			this.btImageSize.AccessibleName = "Image Size ";
			this.btImageSize.Image = global::Sollemex.UILib.Properties.Resources.EditPencil16;
			this.btImageSize.Location = new System.Drawing.Point(11, 70);
			this.btImageSize.Name = "btImageSize";
			this.btImageSize.Size = new System.Drawing.Size(24, 24);
			this.btImageSize.TabIndex = 40;
			this.btImageSize.UseVisualStyleBackColor = true;
			this.btImageSize.Click += new System.EventHandler(this.btImageSize_Click);
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(38, 76);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(59, 13);
			this.label32.TabIndex = 357;
			this.label32.Text = "Image Size";
			// 
			// panelSample
			// 
			this.panelSample.AccessibleName = "Color Sample";
			this.panelSample.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panelSample.Location = new System.Drawing.Point(231, 5);
			this.panelSample.Name = "panelSample";
			this.panelSample.Size = new System.Drawing.Size(195, 116);
			this.panelSample.TabIndex = 356;
			// 
			// label1
			// 
			this.label1.AccessibleName = "Image Format";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 137);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(111, 13);
			this.label1.TabIndex = 355;
			this.label1.Text = "Output Image Format";
			// 
			// comboBoxImgFormat
			// 
			this.comboBoxImgFormat.AccessibleName = "Pick Image Format";
			this.comboBoxImgFormat.FormattingEnabled = true;
			this.comboBoxImgFormat.Location = new System.Drawing.Point(128, 133);
			this.comboBoxImgFormat.Name = "comboBoxImgFormat";
			this.comboBoxImgFormat.Size = new System.Drawing.Size(58, 21);
			this.comboBoxImgFormat.TabIndex = 60;
			this.comboBoxImgFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxImgFormat_SelectedIndexChanged);
			// 
			// btFileSave
			// 
			this.btFileSave.AccessibleName = "Save to File";
			this.btFileSave.Image = global::Sollemex.UILib.Properties.Resources.saveHS;
			this.btFileSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btFileSave.Location = new System.Drawing.Point(231, 132);
			this.btFileSave.Name = "btFileSave";
			this.btFileSave.Size = new System.Drawing.Size(111, 23);
			this.btFileSave.TabIndex = 50;
			this.btFileSave.Text = "Save to File";
			this.btFileSave.UseVisualStyleBackColor = true;
			this.btFileSave.Click += new System.EventHandler(this.btFileSave_Click);
			// 
			// label12
			// 
			this.label12.AccessibleName = "Pick Background Gradient Style";
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(8, 46);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(75, 13);
			this.label12.TabIndex = 352;
			this.label12.Text = "Gradient Style";
			// 
			// comboBoxGradientStyle
			// 
			this.comboBoxGradientStyle.AccessibleName = "Pick Background Gradient Style";
			this.comboBoxGradientStyle.FormattingEnabled = true;
			this.comboBoxGradientStyle.Location = new System.Drawing.Point(95, 42);
			this.comboBoxGradientStyle.Name = "comboBoxGradientStyle";
			this.comboBoxGradientStyle.Size = new System.Drawing.Size(120, 21);
			this.comboBoxGradientStyle.TabIndex = 20;
			this.comboBoxGradientStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxGradientStyle_SelectedIndexChanged);
			// 
			// btBgndColorEdit
			// 
			this.btBgndColorEdit.Image = global::Sollemex.UILib.Properties.Resources.ColorGroup;
			this.btBgndColorEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btBgndColorEdit.Location = new System.Drawing.Point(147, 7);
			this.btBgndColorEdit.Name = "btBgndColorEdit";
			this.btBgndColorEdit.Size = new System.Drawing.Size(67, 24);
			this.btBgndColorEdit.TabIndex = 10;
			this.btBgndColorEdit.Text = "Edit";
			this.btBgndColorEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btBgndColorEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btBgndColorEdit.UseVisualStyleBackColor = true;
			this.btBgndColorEdit.Click += new System.EventHandler(this.btBgndColorEdit_Click);
			// 
			// lbBgndColorC2
			// 
			this.lbBgndColorC2.AccessibleName = "Color 2";
			this.lbBgndColorC2.BackColor = System.Drawing.Color.Black;
			this.lbBgndColorC2.Location = new System.Drawing.Point(119, 9);
			this.lbBgndColorC2.Name = "lbBgndColorC2";
			this.lbBgndColorC2.Size = new System.Drawing.Size(20, 20);
			this.lbBgndColorC2.TabIndex = 349;
			// 
			// lbBgndColorC1
			// 
			this.lbBgndColorC1.AccessibleName = "Color 1";
			this.lbBgndColorC1.BackColor = System.Drawing.Color.Black;
			this.lbBgndColorC1.Location = new System.Drawing.Point(69, 9);
			this.lbBgndColorC1.Name = "lbBgndColorC1";
			this.lbBgndColorC1.Size = new System.Drawing.Size(20, 20);
			this.lbBgndColorC1.TabIndex = 348;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(96, 13);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(20, 13);
			this.label8.TabIndex = 347;
			this.label8.Text = "C2";
			// 
			// lbScreenBackgnd
			// 
			this.lbScreenBackgnd.AutoSize = true;
			this.lbScreenBackgnd.Location = new System.Drawing.Point(8, 13);
			this.lbScreenBackgnd.Name = "lbScreenBackgnd";
			this.lbScreenBackgnd.Size = new System.Drawing.Size(60, 13);
			this.lbScreenBackgnd.TabIndex = 346;
			this.lbScreenBackgnd.Text = "Colors:  C1";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.panelWork, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(449, 237);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(407, 29);
			this.panel1.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(277, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(101, 13);
			this.label4.TabIndex = 1;
			this.label4.Text = "Gradient Sample";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Image = global::Sollemex.UILib.Properties.Resources.GradientRedBlue;
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label3.Location = new System.Drawing.Point(8, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(214, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "        Adjust values, then click \'Save to File\'.";
			// 
			// GradientImageCreator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(455, 278);
			this.Controls.Add(this.tableLayoutPanel1);
			this.DescriptionVisible = true;
			this.Name = "GradientImageCreator";
			this.Text = "Gradient Image Creator";
			this.Title = "Gradient Image Creator";
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.panelWork.ResumeLayout(false);
			this.panelWork.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

        private System.ComponentModel.IContainer components;
        private Panel panelWork;
		private Button btBgndColorEdit;
		private Label lbBgndColorC2;
		private Label lbBgndColorC1;
		private Label label8;
		private Label lbScreenBackgnd;
		private Label label12;
		private ComboBox comboBoxGradientStyle;
		private Button btFileSave;
		private Label label1;
		private ComboBox comboBoxImgFormat;
		private Panel panelSample;
		private TextBox tbImageSize;
		private Button btImageSize;
		private Label label32;
		private TextBox tbFileSaveName;
		private Label label2;
		private TableLayoutPanel tableLayoutPanel1;
		private Panel panel1;
		private Label label3;
		private Label label4;
		#endregion
	}
}
