/*
 * Touch-friendly editor for a single float, meant to sit alone on a form. The Number setter keeps
 * the value and the text box in step. The up, down and accept buttons re-read the text box, so
 * typed edits are honoured. Accept and Cancel close the hosting form with OK or Cancel, after
 * which the caller reads Number.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AlvaRia.TMR.Util;
using Zalnolia.Controls;

namespace AlvaRia.TMR.UI
{
    public class InputFloatCtrl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label lblNumber;
        private TextBox txtNumber;
        private ImageButtom btnDown;
        private ImageButtom btnUp;
        private ImageButtom btnAccept;
        private ImageButtom btnCancel;
        private ImageButtom btnReset;

        public InputFloatCtrl()
        {
            InitializeComponent();
            SetImages();
        }

        /// <summary>
        /// Stores the starting value so Reset can return to it; with the parameterless constructor
        /// that value stays 0.
        /// </summary>
        public InputFloatCtrl(float val) :this()
        {
            this.Number = val;
            m_nOriginal = val;
        }

        private void SetImages()
        {
            ResourceHelper.LoadImage(this.btnAccept, "AlvaRia.TMR.Images.btn76x39.gif");
            ResourceHelper.LoadImage(this.btnCancel, "AlvaRia.TMR.Images.btn76x39.gif");
            ResourceHelper.LoadImage(this.btnReset, "AlvaRia.TMR.Images.btn76x39.gif");
            ResourceHelper.LoadImage(this.btnUp, "AlvaRia.TMR.Images.btnU76x44.gif");
            ResourceHelper.LoadImage(this.btnDown, "AlvaRia.TMR.Images.btnD76x44.gif");
        }

        float m_nOriginal;
        float m_nVal;
        /// <summary>
        /// Setting the value rewrites the text box using the current culture's float formatting.
        /// </summary>
        public float Number
        {
            get { return m_nVal; }
            set
            {
                m_nVal = value;
                this.txtNumber.Text = m_nVal.ToString();
            }
        }

        /// <summary>
        /// Parses whatever is typed, so "2.5" becomes 1.5; text that fails to parse resets the
        /// value to 0 instead of raising.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                float val = float.Parse(this.txtNumber.Text);
                this.Number = val - 1;
            }
            catch { this.Number = 0; }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                float val = float.Parse(this.txtNumber.Text);
                this.Number = val + 1;
            }
            catch { this.Number = 0; }
        }

        /// <summary>
        /// Commits the typed text before closing, falling back to 0 when it is not a number.
        /// Without a parent Form, the value is only committed and nothing closes.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            try
            {
                this.Number = float.Parse(this.txtNumber.Text);
            }
            catch { this.Number = 0; }

            Form owner = this.TopLevelControl as Form;
            if (owner != null)
            {
                owner.DialogResult = DialogResult.OK;
                owner.Close();
            }
        }

        /// <summary>
        /// Does not parse the text box, so Number keeps the last value set by a button or the
        /// setter, not unaccepted typing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form owner = this.TopLevelControl as Form;
            if (owner != null)
            {
                owner.DialogResult = DialogResult.Cancel;
                owner.Close();
            }
        }

        /// <summary>
        /// Restores the constructor's value, discarding steps and typed edits.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            this.Number = m_nOriginal;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblNumber = new Label();
            this.txtNumber = new TextBox();
            this.btnCancel = new ImageButtom();
            this.btnDown = new ImageButtom();
            this.btnReset = new ImageButtom();
            this.btnUp = new ImageButtom();
            this.btnAccept = new ImageButtom();
            this.SuspendLayout();
            // 
            // lblNumber
            // 
            this.lblNumber.Location = new System.Drawing.Point(3, 19);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(55, 20);
            this.lblNumber.Text = "Number";
            // 
            // txtNumber
            // 
            this.txtNumber.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.txtNumber.Location = new System.Drawing.Point(53, 18);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(183, 32);
            this.txtNumber.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnCancel.BackColor = System.Drawing.Color.Silver;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnCancel.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnCancel.Image = null;
            this.btnCancel.Location = new System.Drawing.Point(160, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 44);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.btnDown.BackColor = System.Drawing.Color.Silver;
            this.btnDown.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnDown.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnDown.Image = null;
            this.btnDown.Location = new System.Drawing.Point(160, 60);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(76, 44);
            this.btnDown.TabIndex = 13;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnReset
            // 
            this.btnReset.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.btnReset.BackColor = System.Drawing.Color.Silver;
            this.btnReset.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnReset.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnReset.Image = null;
            this.btnReset.Location = new System.Drawing.Point(3, 60);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(76, 44);
            this.btnReset.TabIndex = 12;
            this.btnReset.Text = "Reset";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.btnUp.BackColor = System.Drawing.Color.Silver;
            this.btnUp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnUp.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnUp.Image = null;
            this.btnUp.Location = new System.Drawing.Point(81, 60);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(76, 44);
            this.btnUp.TabIndex = 12;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnAccept.BackColor = System.Drawing.Color.Silver;
            this.btnAccept.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            this.btnAccept.HoverColor = System.Drawing.Color.DarkOrange;
            this.btnAccept.Image = null;
            this.btnAccept.Location = new System.Drawing.Point(81, 205);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(76, 44);
            this.btnAccept.TabIndex = 11;
            this.btnAccept.Text = "Ok";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // InputNumberCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.lblNumber);
            this.Name = "InputNumberCtrl";
            this.Size = new System.Drawing.Size(240, 265);
            this.ResumeLayout(false);
        }
    }
}
