using Zalnolia.quaraRen.Data;

namespace Zalnolia.quaraRen.UI
{
    public partial class TrimCalFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Initializes an instance of TrimCalFrm.
        /// </summary>
        public TrimCalFrm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Initializes an instance of TrimCalFrm.
        /// </summary>
        public TrimCalFrm(ScaleConfig config)
            : this()
        {
        }
    }
}
