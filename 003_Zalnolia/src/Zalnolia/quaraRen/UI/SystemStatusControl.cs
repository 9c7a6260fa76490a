/*
 * Builds a three-grid status screen by reading raw status words from the ISAC process: one byte
 * per load cell 1 to 4, one word per scale 1 to 4, and one word for the ISAC module. The grids get
 * one row per flag that is set. The load cell and scale grids get a row when at least one unit has
 * that flag. Each reader pauses WeighAccessTimer for its reads and resumes it with 250 in finally.
 * A read failure becomes a status message through RaiseStatusChangedEvent instead of an exception.
 * The close button closes the hosting form.
 */
using System;
using System.Windows.Forms;

using Zalnolia.Controls;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.UI
{
    public partial class SystemStatusControl : BaseUserControl
    {

        /// <summary>
        /// All device reads run here in the constructor, in the order load cells, scales, ISAC, so
        /// creating the control already talks to the hardware.
        /// </summary>
        public SystemStatusControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            InitDisplay();
            InitScales();
            InitISAC();
        }
        /// <summary>
        /// Both lifecycle overrides do nothing; the grids are filled once, at construction.
        /// </summary>
        public override void Initialize()
        {
        }
        public override void UnInitialize()
        {
        }

        #region Event Processors
        public void InitDisplay()
        {
         
            try
            {
                // Pauses the weigh polling timer so its reads do not run during the status reads
                // below.
                AppManager.WeighManager.WeighAccessTimer.Suspend();

                // load cell status
                byte cell1 = AppManager.WeighManager.ISACProcess.ReadSystemStatusLoadCells(1);
                byte cell2 = AppManager.WeighManager.ISACProcess.ReadSystemStatusLoadCells(2);
                byte cell3 = AppManager.WeighManager.ISACProcess.ReadSystemStatusLoadCells(3);
                byte cell4 = AppManager.WeighManager.ISACProcess.ReadSystemStatusLoadCells(4);
                bool bset1 = false;
                bool bset2 = false;
                bool bset3 = false;
                bool bset4 = false;

                // Each bit tests the same flag across all four cells. For example, cell1 = 0x09
                // sets bits 0x01 and 0x08, so cell 1 is marked in the "At Rail" and "Ready" rows.
                bset1 = (cell1 & 0x01) == 0x01;
                bset2 = (cell2 & 0x01) == 0x01;
                bset3 = (cell3 & 0x01) == 0x01;
                bset4 = (cell4 & 0x01) == 0x01;
                // The non-short-circuit | is harmless on plain bools. A row is added only if some
                // cell has the bit, so a flag clear everywhere leaves no row.
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusLoadCellsGrid.Add("At Rail", bset1, bset2, bset3, bset4);

                bset1 = (cell1 & 0x02) == 0x02;
                bset2 = (cell2 & 0x02) == 0x02;
                bset3 = (cell3 & 0x02) == 0x02;
                bset4 = (cell4 & 0x02) == 0x02;
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusLoadCellsGrid.Add("Timeout", bset1, bset2, bset3, bset4);

                bset1 = (cell1 & 0x04) == 0x04;
                bset2 = (cell2 & 0x04) == 0x04;
                bset3 = (cell3 & 0x04) == 0x04;
                bset4 = (cell4 & 0x04) == 0x04;
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusLoadCellsGrid.Add("Boundry Error", bset1, bset2, bset3, bset4);

                bset1 = (cell1 & 0x08) == 0x08;
                bset2 = (cell2 & 0x08) == 0x08;
                bset3 = (cell3 & 0x08) == 0x08;
                bset4 = (cell4 & 0x08) == 0x08;
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusLoadCellsGrid.Add("Ready", bset1, bset2, bset3, bset4);

                bset1 = (cell1 & 0x10) == 0x10;
                bset2 = (cell2 & 0x10) == 0x10;
                bset3 = (cell3 & 0x10) == 0x10;
                bset4 = (cell4 & 0x10) == 0x10;
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusLoadCellsGrid.Add("Unstable", bset1, bset2, bset3, bset4);

                bset1 = (cell1 & 0x20) == 0x20;
                bset2 = (cell2 & 0x20) == 0x20;
                bset3 = (cell3 & 0x20) == 0x20;
                bset4 = (cell4 & 0x20) == 0x20;
                // Only bits 0x01 to 0x20 are read; 0x40 and 0x80 in a cell byte produce no row.
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusLoadCellsGrid.Add("Noisy", bset1, bset2, bset3, bset4);
            }
            catch (Exception ex)
            {
                // Rows added before the failing read stay in the grid; only the message reports
                // the error.
                RaiseStatusChangedEvent(this,ex.Message);
            }
            finally
            {
                // Runs after success or failure, so polling restarts even when a read throws.
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }


        /// <summary>
        /// Same pattern as InitDisplay, but on a uint per scale; only its low six bits are
        /// examined.
        /// </summary>
        public void InitScales()
        {
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();

                uint scale1 = AppManager.WeighManager.ISACProcess.ReadSystemStatusScale(1);
                uint scale2 = AppManager.WeighManager.ISACProcess.ReadSystemStatusScale(2);
                uint scale3 = AppManager.WeighManager.ISACProcess.ReadSystemStatusScale(3);
                uint scale4 = AppManager.WeighManager.ISACProcess.ReadSystemStatusScale(4);
                bool bset1 = false;
                bool bset2 = false;
                bool bset3 = false;
                bool bset4 = false;

                // For example, scale2 = 0x03 yields "Cell Boundry Err" and "At Zero" rows, each
                // with only the second flag true.
                bset1 = (scale1 & 0x01) == 0x01;
                bset2 = (scale2 & 0x01) == 0x01;
                bset3 = (scale3 & 0x01) == 0x01;
                bset4 = (scale4 & 0x01) == 0x01;
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusScale.Add("Cell Boundry Err", bset1, bset2, bset3, bset4);

                bset1 = (scale1 & 0x02) == 0x02;
                bset2 = (scale2 & 0x02) == 0x02;
                bset3 = (scale3 & 0x02) == 0x02;
                bset4 = (scale4 & 0x02) == 0x02;
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusScale.Add("At Zero", bset1, bset2, bset3, bset4);

                bset1 = (scale1 & 0x04) == 0x04;
                bset2 = (scale2 & 0x04) == 0x04;
                bset3 = (scale3 & 0x04) == 0x04;
                bset4 = (scale4 & 0x04) == 0x04;
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusScale.Add("Scale Boundry Err", bset1, bset2, bset3, bset4);

                bset1 = (scale1 & 0x08) == 0x08;
                bset2 = (scale2 & 0x08) == 0x08;
                bset3 = (scale3 & 0x08) == 0x08;
                bset4 = (scale4 & 0x08) == 0x08;
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusScale.Add("Scale Ready", bset1, bset2, bset3, bset4);

                bset1 = (scale1 & 0x10) == 0x10;
                bset2 = (scale2 & 0x10) == 0x10;
                bset3 = (scale3 & 0x10) == 0x10;
                bset4 = (scale4 & 0x10) == 0x10;
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusScale.Add("Scale Unstable", bset1, bset2, bset3, bset4);

                bset1 = (scale1 & 0x20) == 0x20;
                bset2 = (scale2 & 0x20) == 0x20;
                bset3 = (scale3 & 0x20) == 0x20;
                bset4 = (scale4 & 0x20) == 0x20;
                if (bset1 | bset2 | bset3 | bset4)
                    mySystemStatusScale.Add("Scale Noisy", bset1, bset2, bset3, bset4);
            }
            catch (Exception ex)
            {
                // As in InitDisplay, rows already added stay and the error is only reported.
                RaiseStatusChangedEvent(this, ex.Message);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Resume(250);
            }
        }

         /// <summary>
         /// Reads one module-wide word and adds a row for each set flag among bits 0x01 to 0x10 and
         /// 0x1000 to 0x8000. Bits 0x20 to 0x800 are not inspected. For example, isac = 0x1001
         /// gives "COMM0 Error" and "In Calibration".
         /// </summary>
         private void InitISAC()
         {
             try
             {
                 AppManager.WeighManager.WeighAccessTimer.Suspend();

                 uint isac = AppManager.WeighManager.ISACProcess.ReadSystemStatusISAC();
                 bool bset = false;

                 bset = ((isac & 0x01) == 0x01);
                 // Because only set flags are added, every row in this grid carries true.
                 if (bset)
                     mySystemStatusISAC.Add("COMM0 Error", bset);
                 bset = ((isac & 0x02) == 0x02);
                 if (bset)
                     mySystemStatusISAC.Add("COMM1 Error", bset);
                 bset = ((isac & 0x04) == 0x04);
                 if (bset)
                     mySystemStatusISAC.Add("EPPROM Error", bset);
                 bset = ((isac & 0x08) == 0x08);
                 if (bset)
                     mySystemStatusISAC.Add("Checksum Error", bset);
                 bset = ((isac & 0x10) == 0x10);
                 if (bset)
                     mySystemStatusISAC.Add("Offset Error", bset);
                 bset = ((isac & 0x1000) == 0x1000);
                 if (bset)
                     mySystemStatusISAC.Add("In Calibration", bset);
                 bset = ((isac & 0x2000) == 0x2000);
                 if (bset)
                     mySystemStatusISAC.Add("In Offset Corr", bset);
                 bset = ((isac & 0x4000) == 0x4000);
                 if (bset)
                     mySystemStatusISAC.Add("Offset Block", bset);
                 bset = ((isac & 0x8000) == 0x8000);
                 if (bset)
                     mySystemStatusISAC.Add("Excitation Error", bset);
                 
             }
             catch (Exception ex)
             {
                 RaiseStatusChangedEvent(this,ex.Message);
             }
             finally
             {
                 // Resumes polling regardless of the outcome, matching the Suspend at the start.
                 AppManager.WeighManager.WeighAccessTimer.Resume(250);
             }
         }

         #endregion
        /// <summary>
        /// Closes the Form at the top of the control tree, not just this control.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Form frm = this.TopLevelControl as Form;
            frm.Close();
        }
    }
}
