/*
 * Shows one SingleScaleControl per scale, stacked in a panel above a status bar, and acts as an
 * IScaleHandler that fans each call out to those children. InitGUI must run first so the panel
 * holds the four scale controls. WeighChanged and InitializeScale then pass every call unchanged
 * to each child, and ErrorInfo puts the message into the status bar.
 */
namespace Zalnolia.quaraRen.UI
{
    using System.Windows.Forms;
    using System.Drawing;
    using Zalnolia.quaraRen.Data;
    using Zalnolia.quaraRen.Database;
    using Zalnolia.quaraRen.Process;
    using Zalnolia.Controls;
    using AlvaRia.TMR.Manager;

    /// <summary>
    /// Summary description for MultiScalesControl.
    /// </summary>
    public class MultiScalesControl : System.Windows.Forms.UserControl, IScaleHandler
    {
        private ScaleConfig[] m_lstScales = new ScaleConfig[4] ;


        private System.Windows.Forms.TextBox txtHide;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MultiScalesControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }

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

        public void InitGUI()
        {
            // Layout is suspended while the panel is emptied and refilled, so one layout pass runs
            // at the end instead of one per added scale.
            this.SuspendLayout ();
            // Clearing first lets InitGUI be called again to rebuild the scales from the current
            // configurations without duplicates.
            pnlScales.Controls.Clear() ;
            for (byte i = 0; i < 4; i++)
            {
           this.AddScale(i, AppManager.WeighManager .ScaleConfigs[i]) ;
            }
            this.ResumeLayout ();
        }
        /// <summary>
        /// Each scale gets the full width of this control, is anchored to stretch with it and is
        /// shifted down by its index times its own height. With a height of 40, index 2 lands 80
        /// below the first.
        /// </summary>
        private void AddScale(byte index,ScaleConfig config)
        {
           SingleScaleControl _scale = new SingleScaleControl(config) ;
            _scale.Size = new Size(this.Width, _scale.Height);
            _scale.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            _scale.Location = new Point(_scale.Location.X, _scale.Location.Y + index * _scale.Height);
            _scale.TabStop = false;
            pnlScales.Controls.Add(_scale);
        }

        private CustomStatusBarCtrl myStatusBar;
        private System.Windows.Forms.Panel pnlScales;


        public void InitializeScale(ScaleConfig config)
        {
            // Every control in pnlScales is cast to IScaleHandler, so a control not implementing
            // it would throw here; only AddScale puts controls into the panel.
            foreach (IScaleHandler handler in pnlScales.Controls)
            {
                handler.InitializeScale(config);
            }
        }

        public void WeighChanged(byte scale, float weigh)
        {
            // No filtering by scale number happens here; each child receives every update along
            // with the scale number.
            foreach (IScaleHandler handler in pnlScales.Controls)
            {
                handler.WeighChanged(scale, weigh);
            }
        }

        public void ErrorInfo(string message)
        {
            this.myStatusBar.Text = message;

        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtHide = new System.Windows.Forms.TextBox();
            this.myStatusBar = new Zalnolia.Controls.CustomStatusBarCtrl();
            this.pnlScales = new System.Windows.Forms.Panel();
            this.SuspendLayout();

            // 
            // txtHide
            // 
            this.txtHide.Location = new System.Drawing.Point(71, 68);
            this.txtHide.Name = "txtHide";
            this.txtHide.Size = new System.Drawing.Size(100, 21);
            this.txtHide.TabIndex = 0;
            this.txtHide.Text = "textBox1";
            // 
            // myStatusBar
            // 
            this.myStatusBar.BackColor = System.Drawing.SystemColors.Control;
            this.myStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myStatusBar.Location = new System.Drawing.Point(0, 130);
            this.myStatusBar.Name = "myStatusBar";
            this.myStatusBar.Size = new System.Drawing.Size(234, 20);
            this.myStatusBar.TabIndex = 1;
            this.myStatusBar.Text = "Connected";
            // 
            // pnlScales
            // 
            this.pnlScales.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlScales.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlScales.Location = new System.Drawing.Point(0, 0);
            this.pnlScales.Name = "pnlScales";
            this.pnlScales.Size = new System.Drawing.Size(234, 130);
            // 
            // MultiScalesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.pnlScales);
            this.Controls.Add(this.myStatusBar);
            this.Controls.Add(this.txtHide);
            this.Name = "MultiScalesControl";
            this.Size = new System.Drawing.Size(234, 150);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
