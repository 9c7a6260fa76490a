/*
 * Edits the definition fields of one ScaleConfig. Init binds the config, copies its values into
 * the editors and sets the unit label. UpdateScaleConfig copies the edited text back into a given
 * config. IsValidData only rejects empty numeric fields, so text that does not parse is caught
 * later by UpdateScaleConfig's status message. Finishing or cancelling a numeric entry moves focus
 * to a textbox placed outside the control's visible area.
 */
using System;
using System.Windows.Forms;
using Zalnolia.quaraRen.Data;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.UI
{
    /// <summary>
    /// The "Definition" tab of the scale configuration: the scale's name, serial number, material,
    /// capacity, stability, averaging and tare mode, the values WriteScale sends besides the zero
    /// settings of ZeroScaleConfigControl.
    /// </summary>
    public class ScaleDefinitionControl : BaseUserControl
    {
        /// <summary>
        /// Init replaces it with the config passed in; ScaleConfigControl writes this one.
        /// </summary>
        ScaleConfig m_ScaleConfig = AppManager.WeighManager.SelectedScale;

        public ScaleDefinitionControl()
        {
            InitializeComponent();

            // DropDownList lets the user pick only the three listed tare modes, so the selected
            // index always matches a TareMode value.
            cboTareMode.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public ScaleConfig ScaleConfig
        {
            get { return m_ScaleConfig; }
        }

        /// <summary>
        /// Display comes before Initialize, but both read the same config, so either order shows
        /// the same values.
        /// </summary>
        public void Init(ScaleConfig config)
        {
            m_ScaleConfig = config;
            DisplayScaleConfig(m_ScaleConfig);
            Initialize();
        }

        public override void Initialize()
        {
            // Set units
            lblUnit0.Text = m_ScaleConfig.PrimaryUnit;
        }

        /// <summary>
        /// Wired to both the entered and cancelled events of all four numeric editors.
        /// </summary>
        void OnEnterCompleted(object sender, EventArgs e)
        {
            txtHide.Focus();
        }

        /// <summary>
        /// Display scale definition
        /// </summary>
        public void DisplayScaleConfig(ScaleConfig scale)
        {
            txtScaleName.Text = scale.ScaleName;
            txtSerialNumber.Text = scale.SerialNumber;
            txtMaterial.Text = scale.Material;
            txtCapacity.Text = scale.ScaleCapacity.ToString();
            txtStability.Text = scale.Stability.ToString();
            txtSamples.Text = scale.Samples.ToString();
            txtDeactivation.Text = scale.Deactivation.ToString();
            // A tare mode with no combo entry is shown as entry 0, "Auto".
            cboTareMode.SelectedIndex = scale.TareMode < cboTareMode.Items.Count ? scale.TareMode : 0;
        }

        /// <summary>
        /// Update scale definition; a field that does not parse stops the update with a status
        /// message, as in ZeroScaleConfigControl.
        /// </summary>
        public void UpdateScaleConfig(ScaleConfig scale)
        {
            // Fields are written one by one, so a parse failure leaves the earlier ones already
            // changed. For example, if Stability is "abc", the name, serial number, material and
            // capacity are updated, while stability and the later fields keep their old values.
            try
            {
                scale.ScaleName = txtScaleName.Text;
                scale.SerialNumber = txtSerialNumber.Text;
                scale.Material = txtMaterial.Text;
                scale.ScaleCapacity = float.Parse(txtCapacity.Text);
                scale.Stability = float.Parse(txtStability.Text);
                // A value above 255 throws OverflowException, which is reported like a format
                // error.
                scale.Samples = byte.Parse(txtSamples.Text);
                scale.Deactivation = float.Parse(txtDeactivation.Text);
                scale.TareMode = (byte)cboTareMode.SelectedIndex;
            }
            catch (Exception e)
            {
                RaiseStatusChangedEvent(this, e.Message);
            }
        }

        /// <summary>
        /// Check validation before update scale configuration; the first empty field is reported.
        /// </summary>
        public bool IsValidData()
        {
            // The checks run in screen order, and only the first empty field is reported. Text
            // with only spaces is not empty here, so it passes.
            if (txtCapacity.Text.Equals(string.Empty))
            {
                MessageBox.Show("Capacity cannot be empty.");
                return false;
            }

            if (txtStability.Text.Equals(string.Empty))
            {
                MessageBox.Show("Stability cannot be empty.");
                return false;
            }

            if (txtSamples.Text.Equals(string.Empty))
            {
                MessageBox.Show("Samples cannot be empty.");
                return false;
            }

            if (txtDeactivation.Text.Equals(string.Empty))
            {
                MessageBox.Show("Deactivation cannot be empty.");
                return false;
            }

            return true;
        }

        private void InitializeComponent()
        {
            this.txtHide = new System.Windows.Forms.TextBox();
            this.txtScaleName = new System.Windows.Forms.TextBox();
            this.txtSerialNumber = new System.Windows.Forms.TextBox();
            this.txtMaterial = new System.Windows.Forms.TextBox();
            this.txtCapacity = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtStability = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtSamples = new Zalnolia.Controls.NumericTextBoxControl();
            this.txtDeactivation = new Zalnolia.Controls.NumericTextBoxControl();
            this.cboTareMode = new Zalnolia.Controls.CustomCombo();
            this.lblUnit0 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtHide
            // 
            this.txtHide.Location = new System.Drawing.Point(49, 215);
            this.txtHide.Name = "txtHide";
            this.txtHide.Size = new System.Drawing.Size(100, 21);
            this.txtHide.TabIndex = 0;
            // 
            // rows: label at the left, editor at x 95
            // 
            AddRow("Scale Name", this.txtScaleName, 5, 141);
            AddRow("Serial Number", this.txtSerialNumber, 30, 141);
            AddRow("Material", this.txtMaterial, 55, 141);
            AddRow("Capacity", this.txtCapacity, 80, 80);
            AddRow("Stability", this.txtStability, 105, 80);
            AddRow("Samples", this.txtSamples, 130, 80);
            AddRow("Deactivation", this.txtDeactivation, 155, 80);
            AddRow("Tare Mode", this.cboTareMode, 180, 109);
            this.txtCapacity.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
            this.txtCapacity.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
            this.txtStability.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
            this.txtStability.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
            this.txtSamples.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
            this.txtSamples.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
            this.txtDeactivation.OnNumericEntered += new System.EventHandler(this.OnEnterCompleted);
            this.txtDeactivation.OnNumericCanceled += new System.EventHandler(this.OnEnterCompleted);
            // 
            // cboTareMode: the index is the TareMode value (Auto 0, Content 1, Manual 2)
            // 
            this.cboTareMode.Items.Add("Auto");
            this.cboTareMode.Items.Add("Content");
            this.cboTareMode.Items.Add("Manual");
            // 
            // lblUnit0
            // 
            this.lblUnit0.Location = new System.Drawing.Point(178, 82);
            this.lblUnit0.Name = "lblUnit0";
            this.lblUnit0.Size = new System.Drawing.Size(40, 20);
            this.lblUnit0.Text = "LB";
            // 
            // ScaleDefinitionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.lblUnit0);
            this.Controls.Add(this.txtHide);
            this.Name = "ScaleDefinitionControl";
            this.Size = new System.Drawing.Size(240, 213);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Controls.Count is read before this row's label and editor are added. Each call adds two
        /// controls, so the editors get TabIndex 1, 3, 5 up to 15 in row order.
        /// </summary>
        private void AddRow(string caption, Control editor, int top, int width)
        {
            Label label = new Label();
            // The label is offset 2 pixels down so its text lines up with the 21-pixel-high
            // editor.
            label.Location = new System.Drawing.Point(6, top + 2);
            label.Size = new System.Drawing.Size(88, 20);
            label.Text = caption;
            editor.Location = new System.Drawing.Point(95, top);
            editor.Size = new System.Drawing.Size(width, 21);
            editor.TabIndex = Controls.Count + 1;
            this.Controls.Add(label);
            this.Controls.Add(editor);
        }

        /// <summary>
        /// Placed at y 215 while the control is 213 high, so it takes focus without being seen.
        /// </summary>
        private System.Windows.Forms.TextBox txtHide;
        private System.Windows.Forms.TextBox txtScaleName;
        private System.Windows.Forms.TextBox txtSerialNumber;
        private System.Windows.Forms.TextBox txtMaterial;
        private Zalnolia.Controls.NumericTextBoxControl txtCapacity;
        private Zalnolia.Controls.NumericTextBoxControl txtStability;
        private Zalnolia.Controls.NumericTextBoxControl txtSamples;
        private Zalnolia.Controls.NumericTextBoxControl txtDeactivation;
        private Zalnolia.Controls.CustomCombo cboTareMode;
        /// <summary>
        /// Shows "LB" until Initialize replaces it with the config's PrimaryUnit.
        /// </summary>
        private System.Windows.Forms.Label lblUnit0;
    }
}
