/*
 * Drives a weighing controller over one serial port with blocking request-reply exchanges: each
 * public method builds command objects, and ExecuteCmd or ExecuteReadCmd sends each marshalled
 * frame, unmarshals the reply into the same command and throws ProtocolException on a wrong reply
 * byte or drop address. Readers copy values from the command into config objects; writers send
 * config fields in a fixed order and stop at the first failure, keeping earlier writes.
 * Calibration, zero, tare, trim and reset run the device state machine: select an algorithm, set
 * value slot 1 and a state, start, poll until idle, then check an error code. All traffic uses the
 * one SyncPort that Init opens.
 */
using System;
using System.IO;
using System.Threading;
using Zalnolia.quaraRen.Data;
using Zalnolia.quaraRen.Commands;
using Zalnolia.quaraRen.Exceptions;
using Zalnolia.quaraRen.Protocol;
using Zalnolia.quaraRen.Port;
using static Zalnolia.quaraRen.Data.Setpoints;
using AlvaRia.TMR.Manager;

namespace Zalnolia.quaraRen.Process
{
    /// <summary>
    /// Holds no state besides the port; every call reads the drop address afresh from
    /// AppManager.WeighManager.ISACConfig, so changing that value redirects the next command and
    /// also changes which reply address is accepted.
    /// </summary>
    public class ISACCmdProcess
    {
        /// <summary>
        /// Opens the port and reports the outcome as a bool instead of throwing: any exception from
        /// Open, IOException or otherwise, yields false and is not rethrown, so callers that need
        /// the cause should use the other overload.
        /// </summary>
        public bool Init(PortConfig port)
        {
            try
            {
                m_SerialPort.Open(port);
                return true;
            }
            catch (IOException e)
            {
                return false;
            }
            catch(Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the port and lets any failure through to the caller. The parent control is not
        /// needed: this port raises its replies on its own thread.
        /// </summary>
        public void Init(System.Windows.Forms.Control parent, PortConfig port)
        {
            m_SerialPort.Open(port);
        }

        /// <summary>
        /// Checks that the device answers on the opened port, the way a port is tried by reading
        /// scale 1's cell assignment; a timeout or an unexpected reply throws.
        /// </summary>
        public void ExecuteTestCmd()
        {
            // Scale number 1 serves only as a known index; the returned assignment is discarded,
            // so success means just that a well-formed reply with the right address came back
            // within 1500 ms.
            ReadCellAssignment(1);
        }

        /// <summary>
        /// Close is skipped when the port is not open, so a port that never opened is left alone.
        /// </summary>
        public void Dispose()
        {
            if (m_SerialPort.IsOpened)
            {
                m_SerialPort.Close();
            }
        }

        /// <summary>
        /// Reads five settings for cell.CellId, each through ExecuteReadCmd with a 1500 ms timeout,
        /// and stores them straight into cell. The casts unbox CommandValue, so each must name the
        /// exact type the command stores; a failure on any read throws and leaves the fields set
        /// before it already changed.
        /// </summary>
        public void ReadCell(LoadCellConfig cell)
        {
            // Captured once, so all five requests go to the same address; the reply check inside
            // ExecuteReadCmd still compares against the live value.
            byte dropAddress = AppManager.WeighManager.ISACConfig.DropAddress;
            cell.Capacity = (float)ExecuteReadCmd(new CellCapacityCmd(cell.CellId, AccessMode.READ, dropAddress), 1500);
            cell.mV = (float)ExecuteReadCmd(new CellSensitivityCmd(cell.CellId, AccessMode.READ, dropAddress), 1500);
            cell.PGAGain = (byte)ExecuteReadCmd(new PGAGainCmd(cell.CellId, AccessMode.READ, dropAddress), 1500);
            cell.CellNoise = (float)ExecuteReadCmd(new CellNoiseCmd(cell.CellId, AccessMode.READ, dropAddress), 1500);
            cell.CellAssignment = (byte)ExecuteReadCmd(new CellAssignmentCmd(cell.CellId, AccessMode.READ, dropAddress), 1500);
        }

        /// <summary>
        /// Same pattern as ReadCell for the device-wide keypad settings, which take no cell id;
        /// here the drop address is fetched again for each command.
        /// </summary>
        public void ReadKeypadConfig(KeypadConfig config)
        {
            config.LinearCalWeight = (float)ExecuteReadCmd(new SwitchCalWeightCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            config.MaximumFullScaleDelta = (float)ExecuteReadCmd(new MaxFullScaleDeltaCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            config.ZeroDelta = (float)ExecuteReadCmd(new MaximumZeroDeltaCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            config.IsFirstCall = (byte)ExecuteReadCmd(new IsTheFirstCallCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            config.ProcessEnableFlags = (ushort)ExecuteReadCmd(new ProcessEnableFlagCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
        }

        /// <summary>
        /// Writes the five keypad fields in the order ReadKeypadConfig reads them; each write waits
        /// for its acknowledgement before the next is sent, and a rejected one stops the rest.
        /// </summary>
        public void WriteKeypadConfig(KeypadConfig config)
        {
            ExecuteCmd(new SwitchCalWeightCmd(config.LinearCalWeight, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            ExecuteCmd(new MaxFullScaleDeltaCmd(config.MaximumFullScaleDelta, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            ExecuteCmd(new MaximumZeroDeltaCmd(config.ZeroDelta, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            ExecuteCmd(new IsTheFirstCallCmd(config.IsFirstCall, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            ExecuteCmd(new ProcessEnableFlagCmd(config.ProcessEnableFlags, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
        }

        /// <summary>
        /// Sends one normalization value for the cell bCellId; ReadNormalizationVal reads the same
        /// command back, there keyed by scale number.
        /// </summary>
        public void WrireCalibrationTable(Byte bCellId, Single value)
        {
            ExecuteCmd(new NormalizationValCmd(bCellId, value, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
        }

        /// <summary>
        /// Fills config with ten device-wide values. SerialNumber and ISACName arrive as strings,
        /// the rest as numbers; a failed read leaves the later fields untouched.
        /// </summary>
        public void ReadISACConfig(ISACConfig config)
        {
            byte dropAddress = AppManager.WeighManager.ISACConfig.DropAddress;
            config.SoftwareVersion = (uint)ExecuteReadCmd(new SoftwareVersionCmd(AccessMode.READ, dropAddress), 1500);
            config.SoftwareSubVersion = (byte)ExecuteReadCmd(new SoftwareSubVersionCmd(AccessMode.READ, dropAddress), 1500);
            config.SerialNumber = (string)ExecuteReadCmd(new SerialNumberCmd(AccessMode.READ, dropAddress), 1500);
            config.Temperature = (float)ExecuteReadCmd(new TemperatureCmd(AccessMode.READ, dropAddress), 1500);
            config.ISACName = (string)ExecuteReadCmd(new ISACNameCmd(AccessMode.READ, dropAddress), 1500);
            // The device's address is stored here, but requests keep using the drop address from
            // AppManager, not this field.
            config.Address = (byte)ExecuteReadCmd(new RS485AddressCmd(AccessMode.READ, dropAddress), 1500);
            config.OptionCard = (byte)ExecuteReadCmd(new OptionCardCmd(AccessMode.READ, dropAddress), 1500);
            config.ScaleOverload = (float)ExecuteReadCmd(new ScaleOverloadCmd(AccessMode.READ, dropAddress), 1500);
            config.CellOverload = (float)ExecuteReadCmd(new CellOverloadCmd(AccessMode.READ, dropAddress), 1500);
            config.ADCorrectionTimer = (ushort)ExecuteReadCmd(new ADCorrectionTimerCmd(AccessMode.READ, dropAddress), 1500);
        }

        /// <summary>
        /// Writes six settings; the versions, serial number and temperature that ReadISACConfig
        /// reads are not sent.
        /// </summary>
        public void WriteISACConfig(ISACConfig config)
        {
            ISACNameCmd nameCmd = new ISACNameCmd(config.ISACName, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(nameCmd, 1500);

            // config.Address is written to the device, yet this command and every following one in
            // the method are still addressed to, and have their replies checked against, the drop
            // address held in AppManager.
            RS485AddressCmd addressCmd = new RS485AddressCmd(config.Address, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(addressCmd, 1500);

            OptionCardCmd cardCmd = new OptionCardCmd(config.OptionCard, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cardCmd, 1500);

            ScaleOverloadCmd scaleOverloadCmd = new ScaleOverloadCmd(config.ScaleOverload, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(scaleOverloadCmd, 1500);

            CellOverloadCmd cellOverloadCmd = new CellOverloadCmd(config.CellOverload, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cellOverloadCmd, 1500);

            ADCorrectionTimerCmd ADTimerCmd = new ADCorrectionTimerCmd(config.ADCorrectionTimer, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(ADTimerCmd, 1500);
        }


        /// <summary>
        /// Writes the five fields ReadCell reads, in the same order, each keyed by cell.CellId.
        /// These command constructors take the id, then the value, then the access mode.
        /// </summary>
        public void WriteCell(LoadCellConfig cell)
        {
            CellCapacityCmd capacityCmd = new CellCapacityCmd(cell.CellId, cell.Capacity, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(capacityCmd, 1500);

            CellSensitivityCmd sensitivityCmd = new CellSensitivityCmd(cell.CellId, cell.mV, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(sensitivityCmd, 1500);

            PGAGainCmd gainCmd = new PGAGainCmd(cell.CellId, cell.PGAGain, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(gainCmd, 1500);

            CellNoiseCmd noiseCmd = new CellNoiseCmd(cell.CellId, cell.CellNoise, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(noiseCmd, 1500);

            CellAssignmentCmd assignmentCmd = new CellAssignmentCmd(cell.CellId, cell.CellAssignment, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(assignmentCmd, 1500);
        }

        /// <summary>
        /// TareModeCmd takes the scale, the access mode and then the value, an order that differs
        /// from the cell commands, so argument order has to be checked per command class.
        /// </summary>
        public void WriteTareMode(byte scale, byte mode)
        {
            byte dropAddress = AppManager.WeighManager.ISACConfig.DropAddress;
            TareModeCmd cmd = new TareModeCmd(scale, AccessMode.WRITE, mode, dropAddress);
            ExecuteCmd(cmd, 1500);
        }

        /// <summary>
        /// Sends fourteen writes for one scale, all keyed by config.ScaleNum, and stops at the
        /// first rejected one. Scale capacity goes through CellCapacityCmd with the scale number in
        /// the id slot, the same command ReadScale uses to read it back.
        /// </summary>
        public void WriteScale(ScaleConfig config)
        {
            byte dropAddress = AppManager.WeighManager.ISACConfig.DropAddress;
            ScaleNameCmd nameCmd = new ScaleNameCmd(config.ScaleNum, AccessMode.WRITE, config.ScaleName, dropAddress);
            ExecuteCmd(nameCmd, 1500);

            ScaleSerialNumberCmd serialCmd = new ScaleSerialNumberCmd(config.ScaleNum, config.SerialNumber, AccessMode.WRITE, dropAddress);
            ExecuteCmd(serialCmd, 1500);

            MaterialTypeCmd materialCmd = new MaterialTypeCmd(config.ScaleNum, AccessMode.WRITE, config.Material, dropAddress);
            ExecuteCmd(materialCmd, 1500);

            CellCapacityCmd capacityCmd = new CellCapacityCmd(config.ScaleNum, config.ScaleCapacity, AccessMode.WRITE, dropAddress);
            ExecuteCmd(capacityCmd, 1500);

            StabilityCmd stabilityCmd = new StabilityCmd(config.ScaleNum, config.Stability, AccessMode.WRITE, dropAddress);
            ExecuteCmd(stabilityCmd, 1500);

            ScaleAvgCmd avgCmd = new ScaleAvgCmd(config.ScaleNum, AccessMode.WRITE, config.Samples, dropAddress);
            ExecuteCmd(avgCmd, 1500);

            // Averaging deactivation goes through the same AvgDeactivationCmd that
            // SetAnalogVoltage and SetAnalogCurrent write with their own Deactivation value for a
            // scale number.
            AvgDeactivationCmd deaCmd = new AvgDeactivationCmd(config.ScaleNum, config.Deactivation, AccessMode.WRITE, dropAddress);
            ExecuteCmd(deaCmd, 1500);

            ScaleZeroSnapCmd snapCmd = new ScaleZeroSnapCmd(config.ScaleNum, AccessMode.WRITE, config.Snap, dropAddress);
            ExecuteCmd(snapCmd, 1500);

            ScaleZeroCenterCmd ZeroCCmd = new ScaleZeroCenterCmd(config.ScaleNum, AccessMode.WRITE, config.Center, dropAddress);
            ExecuteCmd(ZeroCCmd, 1500);

            TareModeCmd tareCmd = new TareModeCmd(config.ScaleNum, AccessMode.WRITE, config.TareMode, dropAddress);
            ExecuteCmd(tareCmd, 1500);

            TraceToZeroMaxCmd maxCmd = new TraceToZeroMaxCmd(config.ScaleNum, AccessMode.WRITE, config.Max, dropAddress);
            ExecuteCmd(maxCmd, 1500);

            TraceToZeroStepCmd stepCmd = new TraceToZeroStepCmd(config.ScaleNum, AccessMode.WRITE, config.Step, dropAddress);
            // This write waits up to 15000 ms for its reply, where the others in the method wait
            // 1500 ms.
            ExecuteCmd(stepCmd, 15000);

            // The zero-center value is written a second time here, after the trace-to-zero
            // settings, with the same config.Center as before.
            ZeroCCmd = new ScaleZeroCenterCmd(config.ScaleNum, AccessMode.WRITE, config.Center, dropAddress);
            ExecuteCmd(ZeroCCmd, 1500);

            // TrackToZeroTimeCmd takes the value before the scale number, unlike the other scale
            // commands in this method.
            TrackToZeroTimeCmd timeCmd = new TrackToZeroTimeCmd(config.Timer, config.ScaleNum, AccessMode.WRITE, dropAddress);
            ExecuteCmd(timeCmd, 1500);
        }

        /// <summary>
        /// Reads the eight display-related values for config.ScaleNum, one round trip each,
        /// including the live gross weight into config.Weigh; the visibility bit is not read here,
        /// see ReadScaleView.
        /// </summary>
        public void ReadScaleDisplay(ScaleConfig config)
        {
            config.Material = ReadMaterialType(config.ScaleNum);
            config.Weigh = ReadWeightGross(config.ScaleNum);
            config.PrimaryUnit = ReadPrimaryUnit(config.ScaleNum);
            config.SecondUnit = ReadSecondUnit(config.ScaleNum);
            config.Convertion = ReadConvertionUnit(config.ScaleNum);
            config.PrimaryDecimalPos = ReadPrimaryDecialPos(config.ScaleNum);
            config.SecondDecimalPos = ReadSecondDecialPos(config.ScaleNum);
            config.Graduation =ReadGraduation(config.ScaleNum);
        }

        /// <summary>
        /// Returns the whole view byte: bits 0 to 3 mark visible scales 1 to 4 and bits 4 to 7
        /// their graduated flags, as WriteDisplaySetting builds it.
        /// </summary>
        public byte ReadDisplayView()
        {
            return (byte)ExecuteReadCmd(new ScaleViewCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
        }

        /// <summary>
        /// Reads the full configuration of one scale and returns true, or returns false when the
        /// scale has no assigned cell. The assignment is read first because a zero there skips
        /// every other read; any failed read throws with config partly filled.
        /// </summary>
        public bool ReadScale(ScaleConfig config)
        {
            config.AssignedCell = ReadCellAssignment(config.ScaleNum);
            // Assignment 0 means no scale: the name is replaced with a placeholder and no other
            // field is touched, so values from an earlier read stay in config.
            if(config.AssignedCell == 0)
            {
                config.ScaleName = "No Scale";              
                return false;
            }
            // ReadScaleDisplay reads the material, and the ReadMaterialType call below reads it
            // again and overwrites it with the newer reply.
            ReadScaleDisplay(config);
            config.ScaleName = ReadScaleName(config.ScaleNum);
            config.SerialNumber = ReadScaleSerial(config.ScaleNum);
            config.Material = ReadMaterialType(config.ScaleNum);
            // Capacity and deactivation come through ExecuteReadCmd and a cast, so each command
            // must store a boxed float for these casts to succeed.
            config.ScaleCapacity = (float)ExecuteReadCmd(new CellCapacityCmd(config.ScaleNum, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            config.Samples = ReadSamples(config.ScaleNum);
            config.Deactivation = (float)ExecuteReadCmd(new AvgDeactivationCmd(config.ScaleNum, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            config.Stability = ReadStability(config.ScaleNum);
            config.TareMode = ReadTareMode(config.ScaleNum);
            config.Step = ReadStep(config.ScaleNum);
            config.Snap = ReadSnap(config.ScaleNum);
            config.Center = ReadCenter(config.ScaleNum);
            config.Max = ReadMax(config.ScaleNum);
            config.Timer = ReadTraceToZeroTime(config.ScaleNum);
            return true;
        }

        /// <summary>
        /// ExecuteCmd unmarshals the reply into cmd, which is why the serial is taken from cmd
        /// after the call rather than from a return value.
        /// </summary>
        private string ReadScaleSerial(byte scale)
        {
            ScaleSerialNumberCmd cmd = new ScaleSerialNumberCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Serial;
        }

        /// <summary>
        /// Sends one command and waits for a reply or the timeout, then lets the command parse the
        /// reply into its own properties. Success needs two checks: the reply byte equals
        /// command.CommandId or 2, and the reply address equals the drop address current at check
        /// time. A failed check raises ProtocolException; exceptions from Send or UnMarshal pass
        /// through unchanged.
        /// </summary>
        private void ExecuteCmd(Command command, int timeout)
        {
            byte[] buffer = m_SerialPort.Send(command.Marshal(), timeout);
            byte address;
            byte reply = command.UnMarshal(buffer, out address);
            // Example: for a command with id 0x20 sent to drop address 3, replies carrying (0x20,
            // 3) or (2, 3) pass, while (0x21, 3) or (0x20, 5) throw.
            if ((reply != command.CommandId && reply != 2) || address != AppManager.WeighManager.ISACConfig.DropAddress)
            {
                throw new ProtocolException("Unexpected response is received.");
            }
        }

        /// <summary>
        /// Same exchange and checks as ExecuteCmd, then returns CommandValue as object. Callers
        /// cast it; unboxing a value type to anything but its exact type throws
        /// InvalidCastException, so (float) on a boxed double fails even though the number would
        /// convert.
        /// </summary>
        private object ExecuteReadCmd(Command command, int timeout)
        {
            byte[] buffer = m_SerialPort.Send(command.Marshal(), timeout);
            byte address;
            byte reply = command.UnMarshal(buffer, out address);
            if ((reply != command.CommandId && reply != 2) || address != AppManager.WeighManager.ISACConfig.DropAddress)
            {
                throw new ProtocolException("Unexpected response is received.");
            }
            return command.CommandValue;
        }


        /// <summary>
        /// The single-value getters from here on share one shape: build a READ command for the
        /// scale, run it through ExecuteCmd so the reply lands in the command, and return the typed
        /// property, so none of them needs a cast.
        /// </summary>
        public float ReadRawCell(byte scale)
        {
            RawCellCmd cmd = new RawCellCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.RawCell;
        }

        /// <summary>
        /// ReadScaleDisplay copies this into ScaleConfig.Graduation, the field Graduate rounds
        /// with.
        /// </summary>
        public float ReadGraduation(byte scale)
        {
            GraduationsCmd graduationCmd = new GraduationsCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(graduationCmd, 1500);
            return graduationCmd.Graduation;
        }

        /// <summary>
        /// Reads the normalization value that WrireCalibrationTable writes, here addressed by scale
        /// rather than cell id.
        /// </summary>
        public float ReadNormalizationVal(byte scale)
        {
            NormalizationValCmd valueCmd = new NormalizationValCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(valueCmd, 1500);
            return valueCmd.Value;
        }

        /// <summary>
        /// Writes graduation, decimal position, units and conversion for each scale, and then sends
        /// one visibility bitmask for all of them. Scale n maps to bit n-1, its graduation flag to
        /// bit n+3.
        /// </summary>
        public void WriteDisplaySetting(ScaleConfig[] lstScales)
        {
            byte  scaleView = 0;
            foreach (ScaleConfig scale in lstScales)
            {
                // The five per-scale writes go out before the mask, so a failure on any scale
                // throws before ScaleViewCmd is sent and the device keeps its old visibility mask.
                GraduationsCmd graduationCmd = new GraduationsCmd(scale.ScaleNum, scale.Graduation, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
                ExecuteCmd(graduationCmd, 1500);


                PrimaryDecimalPosCmd pt1Cmd = new PrimaryDecimalPosCmd(scale.ScaleNum, scale.PrimaryDecimalPos, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
                ExecuteCmd(pt1Cmd, 1500);

                PrimaryUnitCmd unit1Cmd = new PrimaryUnitCmd(scale.ScaleNum, scale.PrimaryUnit, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
                ExecuteCmd(unit1Cmd, 1500);

                SecondUnitCmd unit2Cmd = new SecondUnitCmd(scale.ScaleNum, scale.SecondUnit, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
                ExecuteCmd(unit2Cmd, 1500);

                PrimToSecConversionCmd conversionCmd = new PrimToSecConversionCmd(scale.ScaleNum, scale.Convertion, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
                ExecuteCmd(conversionCmd, 1500);

                if (scale.View)
                {
                    // Math.Pow gives a double that is cast back to a byte. Example: scale 1
                    // visible and graduated plus scale 3 visible gives 0x01 | 0x10 | 0x04 = 0x15.
                    // ScaleNum 0 yields 2^-1 = 0.5, which truncates to 0 and sets no bit.
                    scaleView |= (byte)Math.Pow(2, (double)(scale.ScaleNum - 1));
                }
                if (scale.Graduated)
                    scaleView |= (byte)Math.Pow(2, (double)(4 + scale.ScaleNum - 1));
            }

            // This single write replaces the whole mask, so any scale missing from lstScales ends
            // up hidden and not graduated.
            ScaleViewCmd viewCmd = new ScaleViewCmd(scaleView, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(viewCmd, 1500);
            
        }

        /// <summary>
        /// Reads one calibration lookup weight addressed by scale and point index; ReadCalLookupMv
        /// reads the millivolt value for the same scale and point.
        /// </summary>
        public float ReadCalLookupWeight(byte scale, byte point)
        {
            CalLookupWeight cmd = new CalLookupWeight(scale, point, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Weight;
        }

        public float ReadCalLookupMv(byte scale, byte point)
        {
            CalLookupMVCmd cmd = new CalLookupMVCmd(scale, point, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.CalLookupMv;
        }

        /// <summary>
        /// The weight is set through the property after construction rather than as a constructor
        /// argument, unlike WriteCalLookupMv below; both end in a single WRITE exchange.
        /// </summary>
        public void WriteCalLookupWeight(byte scale, byte point, float weight)
        {
            CalLookupWeight cmd = new CalLookupWeight(scale, point, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            cmd.Weight = weight;
            ExecuteCmd(cmd, 1500);
        }

        public void WriteCalLookupMv(byte scale, byte point, float mv)
        {
            ExecuteCmd(new CalLookupMVCmd(scale, point, mv, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
        }

        public float ReadScaleMv(byte scale)
        {
            ScaleMvCmd cmd = new ScaleMvCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Mv;
        }

        public float ReadCorrectedCell(byte scale)
        {
            CorrectedCellCmd cmd = new CorrectedCellCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.CorrectedCell;
        }

        /// <summary>
        /// ReadScale treats a returned 0 as no scale configured, and ExecuteTestCmd calls this for
        /// scale 1 to check that the device answers.
        /// </summary>
        public byte ReadCellAssignment(byte scale)
        {
            CellAssignmentCmd cmd = new CellAssignmentCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.CellAssignment;
        }

        public string ReadScaleName(byte scale)
        {
            ScaleNameCmd cmd = new ScaleNameCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.ScaleName;
        }

        public byte ReadSamples(byte scale)
        {
            ScaleAvgCmd cmd = new ScaleAvgCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Samples;
        }

        public float ReadStability(byte scale)
        {
            StabilityCmd cmd = new StabilityCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Stability;
        }

        public byte ReadTareMode(byte scale)
        {
            TareModeCmd cmd = new TareModeCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.TareMode;
        }

        public float ReadStep(byte scale)
        {
            TraceToZeroStepCmd cmd = new TraceToZeroStepCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Step;
        }

        public float ReadMax(byte scale)
        {
            TraceToZeroMaxCmd cmd = new TraceToZeroMaxCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Max;
        }

        public float ReadSnap(byte scale)
        {
            ScaleZeroSnapCmd cmd = new ScaleZeroSnapCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Snap;
        }

        /// <summary>
        /// Takes a cell id rather than a scale number and returns through ExecuteReadCmd, so
        /// CommandValue must be a boxed float.
        /// </summary>
        public float ReadCellGrossWeight(byte nCellId)
        {
            return (float)ExecuteReadCmd(new CellGrossWeightCmd(nCellId, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
        }

        /// <summary>
        /// Returns a ushort; WriteScale writes the same command from config.Timer.
        /// </summary>
        public ushort ReadTraceToZeroTime(byte scale)
        {
            TrackToZeroTimeCmd cmd = new TrackToZeroTimeCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Value;
        }

        public float ReadCenter(byte scale)
        {
            ScaleZeroCenterCmd cmd = new ScaleZeroCenterCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Center;
        }

        public string ReadPrimaryUnit(byte scale)
        {
             PrimaryUnitCmd nameCmd = new PrimaryUnitCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(nameCmd, 1500);
            return nameCmd.PrimaryUnit;
        }

        public string ReadSecondUnit(byte scale)
        {
            SecondUnitCmd nameCmd = new SecondUnitCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(nameCmd, 1500);
            return nameCmd.SecondUnit;
        }

        public float ReadConvertionUnit(byte scale)
        {
            PrimToSecConversionCmd cmd = new PrimToSecConversionCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Conversion;
        }

        public string ReadMaterialType(byte scale)
        {
            MaterialTypeCmd cmd = new MaterialTypeCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.MaterialType;
        }

        /// <summary>
        /// Net weight as the device reports it, before any rounding; ReadNetGraduated wraps it for
        /// display.
        /// </summary>
        public float ReadWeightNet(byte scale)
        {
            WeightNetCmd cmd = new WeightNetCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Weight;
        }

        public float ReadPrimaryDecialPos(byte scale)
        {
            PrimaryDecimalPosCmd cmd = new PrimaryDecimalPosCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.PrimaryDecimalPos;
        }

        public float ReadSecondDecialPos(byte scale)
        {
            SecondDecimalPosCmd cmd = new SecondDecimalPosCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.SecondDecimalPos;
        }

        /// <summary>
        /// Reads the whole view mask on every call, so checking four scales costs four exchanges,
        /// where ReadDisplayView returns the same byte in one.
        /// </summary>
        public bool ReadScaleView(byte scale)
        {
            ScaleViewCmd cmd = new ScaleViewCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);

            // Scale view is a bitmask of which scales we want to show. But we are making 4 input boxes
            // and an associated numeric select of which scales are visible. So we need to "mask"
            // back to see which scale number was assigned to that given input box.

            switch (scale)
            {
                // Example: View 0x15 gives true for scales 1 and 3 and false for 2 and 4; the
                // graduated bits 4 to 7 are never examined here.
                case 1:  return ((cmd.View & 0x01) == 0x01);
                case 2:  return ((cmd.View & 0x02) == 0x02);
                case 3:  return ((cmd.View & 0x04) == 0x04);
                case 4:  return ((cmd.View & 0x08) == 0x08);
                // Any scale number outside 1 to 4, including 0, reports not visible instead of
                // throwing.
                default: return false;
            }
        }

        /// <summary>
        /// Live gross weight; ReadScaleDisplay stores it in config.Weigh, and Tare in Auto mode
        /// uses it as the tare value.
        /// </summary>
        public float ReadWeightGross(byte scale)
        {
            WeightGrossCmd cmd = new WeightGrossCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Weight;
        }

        /// <summary>
        /// One device read; the rounding then uses graduation and decimal position from the cached
        /// AppManager scale list, not fresh device values, so that list has to be loaded first.
        /// </summary>
        public float ReadGrossGraduated(byte scale)
        {
            return Graduate(scale, ReadWeightGross(scale));
        }

        public float ReadNetGraduated(byte scale)
        {
            return Graduate(scale, ReadWeightNet(scale));
        }

        /// <summary>
        /// Rounds the weight to the scale's graduation and gives it in display counts: the decimal
        /// point is moved PrimaryDecimalPos places right, which the caller moves back.
        /// </summary>
        private float Graduate(byte scale, float weight)
        {
            // scale is 1-based; 0 would index -1 and throw, and the list must hold an entry for
            // every scale passed in.
            ScaleConfig config = AppManager.WeighManager.ScaleConfigs[scale - 1];
            // A graduation of 0 or below skips rounding. Example: weight 12.34 with graduation
            // 0.05 gives 12.34 / 0.05 = 246.8, rounded to 247, times 0.05 = 12.35.
            if (config.Graduation > 0)
                weight = (float)Math.Round(weight / config.Graduation) * config.Graduation;
            // Shifts by whole tens: with PrimaryDecimalPos 2, 12.35 becomes about 1235, give or
            // take float error; a value of 0 or less leaves the weight unshifted.
            for (int i = 0; i < config.PrimaryDecimalPos; i++) weight *= 10;
            // The final rounding removes float error left by the repeated multiplications, so
            // 1234.9999 becomes 1235; Math.Round rounds halves to even by default, so 2.5 becomes
            // 2.
            return (float)Math.Round(weight);
        }
#region Analog Outputs
        /// <summary>
        /// The analog function is device-wide, so unlike the analog range writes this takes no
        /// scale number.
        /// </summary>
        public void SetAnalogFunction(byte function)
        {
            AnalogFunctionCmd cmd = new AnalogFunctionCmd(function, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
        }

        public byte GetAnalogFunction()
        {
            AnalogFunctionCmd cmd = new AnalogFunctionCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);

            return cmd.AnalogFunction;
        }

        /// <summary>
        /// Writes the voltage output's two-point mapping, voltage and weight at zero and at full
        /// scale, then the analog averaging samples, all device-wide, and last the averaging
        /// deactivation keyed by scale. Stops at the first rejected write with the earlier ones
        /// already applied.
        /// </summary>
        public void SetAnalogVoltage(byte scale, AnalogOutputsConfig.VoltageOutputs voltage)
        {
            VDACZeroValueCmd zeroValCmd = new VDACZeroValueCmd(voltage.VoltageAtZero, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(zeroValCmd, 1500);

            VDACZeroWeightCmd zeroWeightCmd = new VDACZeroWeightCmd(voltage.WeightAtZero, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(zeroWeightCmd, 1500);

            VDACFullscaleValueCmd FSValCmd = new VDACFullscaleValueCmd(voltage.VoltageAtFullscale, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(FSValCmd, 1500);

            VDACFullscaleWeightCmd FSWeightCmd = new VDACFullscaleWeightCmd(voltage.WeightAtFullscale, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(FSWeightCmd, 1500);

            AnalogAveragingValueCmd sampleCmd = new AnalogAveragingValueCmd(voltage.Samples, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(sampleCmd, 1500);

            AvgDeactivationCmd deaCmd = new AvgDeactivationCmd(scale, voltage.Deactivation, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(deaCmd, 1500);
        }

        /// <summary>
        /// Mirrors SetAnalogVoltage with the IDAC commands; the VoltageOutputs fields VoltageAtZero
        /// and VoltageAtFullscale carry the current-output values here, while averaging and
        /// deactivation go through the same commands as the voltage output.
        /// </summary>
        public void SetAnalogCurrent(byte scale, AnalogOutputsConfig.VoltageOutputs voltage)
        {
            IDACZeroValueCmd zeroValCmd = new IDACZeroValueCmd(voltage.VoltageAtZero, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(zeroValCmd, 1500);

            IDACZeroWeightCmd zeroWeightCmd = new IDACZeroWeightCmd(voltage.WeightAtZero, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(zeroWeightCmd, 1500);

            IDACFullscaleValueCmd FSValCmd = new IDACFullscaleValueCmd(voltage.VoltageAtFullscale, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(FSValCmd, 1500);

            IDACFullscaleWeightCmd FSWeightCmd = new IDACFullscaleWeightCmd(voltage.WeightAtFullscale, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(FSWeightCmd, 1500);

            AnalogAveragingValueCmd sampleCmd = new AnalogAveragingValueCmd(voltage.Samples, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(sampleCmd, 1500);

            AvgDeactivationCmd deaCmd = new AvgDeactivationCmd(scale, voltage.Deactivation, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(deaCmd, 1500);
        }

        /// <summary>
        /// Reads the six values SetAnalogVoltage writes, in the same order, into the supplied
        /// object; a failure leaves it partly updated.
        /// </summary>
        public void GetAnalogVoltage(byte scale, AnalogOutputsConfig.VoltageOutputs voltage)
        {
            VDACZeroValueCmd zeroValCmd = new VDACZeroValueCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(zeroValCmd, 1500);
            voltage.VoltageAtZero = zeroValCmd.Voltage;

            VDACZeroWeightCmd zeroWeightCmd = new VDACZeroWeightCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(zeroWeightCmd, 1500);
            voltage.WeightAtZero = zeroWeightCmd.Weight;

            VDACFullscaleValueCmd FSValCmd = new VDACFullscaleValueCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(FSValCmd, 1500);
            voltage.VoltageAtFullscale = FSValCmd.Voltage;

            VDACFullscaleWeightCmd FSWeightCmd = new VDACFullscaleWeightCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(FSWeightCmd, 1500);
            voltage.WeightAtFullscale = FSWeightCmd.Weight;

            AnalogAveragingValueCmd sampleCmd = new AnalogAveragingValueCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(sampleCmd, 1500);
            voltage.Samples = sampleCmd.AnalogAveragingValue;

            AvgDeactivationCmd deaCmd = new AvgDeactivationCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(deaCmd, 1500);
            voltage.Deactivation = deaCmd.Value;
        }

        /// <summary>
        /// Current-output counterpart of GetAnalogVoltage, filling the same VoltageOutputs type;
        /// samples and deactivation are read through the same commands the voltage version uses.
        /// </summary>
        public void GetAnalogCurrent(byte scale, AnalogOutputsConfig.VoltageOutputs voltage)
        {
            IDACZeroValueCmd zeroValCmd = new IDACZeroValueCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(zeroValCmd, 1500);
            voltage.VoltageAtZero = zeroValCmd.Voltage;

            IDACZeroWeightCmd zeroWeightCmd = new IDACZeroWeightCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(zeroWeightCmd, 1500);
            voltage.WeightAtZero = zeroWeightCmd.Weight;

            IDACFullscaleValueCmd FSValCmd = new IDACFullscaleValueCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(FSValCmd, 1500);
            voltage.VoltageAtFullscale = FSValCmd.Voltage;

            IDACFullscaleWeightCmd FSWeightCmd = new IDACFullscaleWeightCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(FSWeightCmd, 1500);
            voltage.WeightAtFullscale = FSWeightCmd.Weight;

            AnalogAveragingValueCmd sampleCmd = new AnalogAveragingValueCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(sampleCmd, 1500);
            voltage.Samples = sampleCmd.AnalogAveragingValue;

            AvgDeactivationCmd deaCmd = new AvgDeactivationCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(deaCmd, 1500);
            voltage.Deactivation = deaCmd.Value;
        }
#endregion

#region State machine
        /// <summary>
        /// Selects state nState, starts the device state machine, polls until the status command is
        /// echoed, and then reads the error code. The error code reply is checked for 4, and a code
        /// with any of its low 7 bits set throws.
        /// </summary>
        private void ProcessAlgorithmState(byte nState)
        {
            Command cmd = new AlgorithmStateSMCmd(nState, AppManager.WeighManager.ISACConfig.DropAddress);
            // Raw Send rather than ExecuteCmd, so only a reply byte of 4 or a wrong address counts
            // as rejection here; any other reply byte is accepted.
            byte[] response = m_SerialPort.Send(cmd.Marshal(), 1500);
            byte address;
            byte reply = cmd.UnMarshal(response, out address);
            if(reply == 4 || AppManager.WeighManager.ISACConfig.DropAddress != address)
            {
                throw new ProtocolException("Error in state machine state " + nState);
            }

            // Value 1 on the start/stop command starts the selected state.
            cmd = new StartStopSMCmd(1, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress);
            response = m_SerialPort.Send(cmd.Marshal(), 1500);
            reply = cmd.UnMarshal(response, out address);
            if(reply == 4 || address != AppManager.WeighManager.ISACConfig.DropAddress)
            {
                throw new ProtocolException("Error in starting state machine.");
            }

            Thread.Sleep(100);
            // Polls with the Send overload that reports success as a bool and uses a 333 ms
            // timeout, so a missed or late reply just repeats the poll instead of throwing. The
            // loop ends when the reply echoes the status command's id or the application is
            // closing; in the latter case the error code is still read below.
            while (!AppManager.WeighManager.AppClosed)
            {
                cmd = new StartStopSMCmd(AppManager.WeighManager.ISACConfig.DropAddress);
                if (m_SerialPort.Send(cmd.Marshal(), out response, 333))
                {
                    reply = cmd.UnMarshal(response, out address);
                    // This poll finishes on the echoed command id alone, without looking at a
                    // Status value or the reply address, unlike the polls in StartAlgorithm and
                    // PerformAlgorithm.
                    if (reply == cmd.CommandId)
                    {
                        break;
                    }
                }
            }

            cmd = new AlgorithmErrorSMCmd(AppManager.WeighManager.ISACConfig.DropAddress);
            response = m_SerialPort.Send(cmd.Marshal(), 1000);
            reply = cmd.UnMarshal(response, out address);
            if (reply == 4 || AppManager.WeighManager.ISACConfig.DropAddress != address)
            {
                throw new ProtocolException("Error in getting state machine code.");
            }
            // The cast holds because cmd was last assigned an AlgorithmErrorSMCmd just above.
            byte code = ((AlgorithmErrorSMCmd)cmd).ErrorCode;
            // Example: code 0x80 passes because only bit 7 is set; 0x81 or 141 (0x8D) throw with
            // the matching NAK text.
            if ((code & 127) != 0)
            {
                throw new ProtocolException(code, NAKDefinition.GetNAKString(code));
            }
        }

        /// <summary>
        /// Zeroes one scale through state machine 2: select the algorithm, put the zero-based scale
        /// index into value slot 1, then run state 0 through ProcessAlgorithmState. For ScaleNum 3
        /// the slot receives 2.
        /// </summary>
        public void Zero(ScaleConfig scale)
        {
            byte address;
            Command cmd = new AlgorithmSMCmd(2, AppManager.WeighManager.ISACConfig.DropAddress);
            byte[] response = m_SerialPort.Send(cmd.Marshal(), 1500);
            // The selection reply is checked for 4 alone; its address is not compared.
            if (cmd.UnMarshal(response, out address) == 4)
            {
                throw new ProtocolException("Error selecting tare state machine 2.");
            }

            cmd = new AlgorithmValueSMCmd(1, scale.ScaleNum - 1, AppManager.WeighManager.ISACConfig.DropAddress);
            response = m_SerialPort.Send(cmd.Marshal(), 1500);
            byte reply = cmd.UnMarshal(response, out address);
            if (reply == 4 || address != AppManager.WeighManager.ISACConfig.DropAddress)
            {
                throw new ProtocolException("Error selecting scale.");
            }

            ProcessAlgorithmState(0);
        }

        /// <summary>
        /// Sets a tare by mode and then runs algorithm 9, state 0, with the zero-based scale index
        /// in value slot 1. Auto ignores the weight argument and uses the current gross weight;
        /// Content and Manual send weight as given; any other mode value writes no tare but still
        /// runs the algorithm. Returns the weight used, which for Auto is the freshly read gross.
        /// </summary>
        public float Tare(byte scale, byte bTareMode, Single weight)
        {
            // bTareMode is cast without a range check; a byte matching no TareMode member falls
            // through all three branches.
            TareMode tareMode = (TareMode)bTareMode;
            if (tareMode == TareMode.Auto)
            {
                weight = ReadWeightGross(scale);
                ExecuteCmd(new AutoTareCmd(scale, weight, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            }
            else if (tareMode == TareMode.Content)
            {
                ExecuteCmd(new ContentTareCmd(scale, weight, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            }
            else if (tareMode == TareMode.Manual)
            {
                ExecuteCmd(new ManualTareCmd(scale, weight, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            }
            SetAlgorithm(9);
            // Scale 1 becomes value 0.0; PerformAlgorithm writes this value again before every
            // retry.
            PerformAlgorithm(0, (float)(scale - 1));
            return weight;
        }

        /// <summary>
        /// Manual and Content have their own commands; every other mode value, Auto included, reads
        /// the auto tare.
        /// </summary>
        public float GetTare(byte scale, byte bTareMode)
        {         
            TareMode tareMode = (TareMode)bTareMode;
            byte address = AppManager.WeighManager.ISACConfig.DropAddress;
            if (tareMode == TareMode.Manual)
            {
                return (float)ExecuteReadCmd(new ManualTareCmd(scale, AccessMode.READ, address), 1500);
            }
            else if (tareMode == TareMode.Content)
            {
                return (float)ExecuteReadCmd(new ContentTareCmd(scale, AccessMode.READ, address), 1500);
            }
            return (float)ExecuteReadCmd(new AutoTareCmd(scale, AccessMode.READ, address), 1500);
        }

        /// <summary>
        /// Runs whatever algorithm and state were set before: starts it, polls every 200 ms until
        /// Status reads 0, then checks the error code. Poll replies go through ExecuteCmd, so a bad
        /// reply throws rather than being retried, and closing the application ends the wait early.
        /// </summary>
        public void StartAlgorithm()
        {
            // The start write gets 4500 ms, three times the usual timeout.
            ExecuteCmd(new StartStopSMCmd(1, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 4500);
            Thread.Sleep(100);
            while (!AppManager.WeighManager.AppClosed)
            {
                StartStopSMCmd cmd = new StartStopSMCmd(AppManager.WeighManager.ISACConfig.DropAddress);
                ExecuteCmd(cmd, 1500);
                if(cmd.Status == 0)
                {
                    break;
                }
                Thread.Sleep(200);
            }

            byte code = GetAlgorithmError();
            // Code 141 is read again after 1 s pauses: at most five pauses and six reads in total.
            // If it is still 141 then, 141 & 127 = 13 is nonzero, so the check below throws.
            for(int i = 1; code == 141 && i <= 5; i++, code = GetAlgorithmError())
            {
                Thread.Sleep(1000);
            }
            if ((code & 127) != 0)
            {
                throw new ProtocolException(code, NAKDefinition.GetNAKString(code));
            }
        }

        /// <summary>
        /// Like StartAlgorithm but repeats the whole set-state, start and poll sequence when the
        /// error code is 141, for up to five attempts with a 1 s pause after each. Any other code
        /// with low bits set throws; a clean code ends the loop. If all five attempts report 141
        /// the method returns without throwing.
        /// </summary>
        private void PerformAlgorithm(byte nState)
        {
            for (int i = 0; i < 5; i++)
            {
                SetAlgorithmState(nState);
                ExecuteCmd(new StartStopSMCmd(1, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 4500);
                Thread.Sleep(100);
                while (!AppManager.WeighManager.AppClosed)
                {
                    StartStopSMCmd cmd = new StartStopSMCmd(AppManager.WeighManager.ISACConfig.DropAddress);
                    ExecuteCmd(cmd, 1500);
                    if (cmd.Status == 0)
                    {
                        break;
                    }
                    Thread.Sleep(200);
                }
                byte code = GetAlgorithmError();
                if (code == 141)
                {
                    Thread.Sleep(1000);
                }
                else
                {
                    if ((code & 127) != 0)
                    {
                        throw new ProtocolException(code, NAKDefinition.GetNAKString(code));
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Same retry loop as the one-argument overload, but writes value into slot 1 before
        /// setting the state on every attempt, so each retry runs with the caller's value.
        /// </summary>
        private void PerformAlgorithm(byte nState, float value)
        {
            for (int i = 0; i < 5; i++)
            {
                SetAlgorithmValue(1, value);
                SetAlgorithmState(nState);
                ExecuteCmd(new StartStopSMCmd(1, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 4500);
                Thread.Sleep(100);
                while (!AppManager.WeighManager.AppClosed)
                {
                    StartStopSMCmd cmd = new StartStopSMCmd(AppManager.WeighManager.ISACConfig.DropAddress);
                    ExecuteCmd(cmd, 1500);
                    if (cmd.Status == 0)
                    {
                        break;
                    }
                    Thread.Sleep(200);
                }

                byte code = GetAlgorithmError();
                if (code == 141)
                {
                    Thread.Sleep(1000);
                }
                else
                {
                    if ((code & 127) != 0)
                    {
                        throw new ProtocolException(code, NAKDefinition.GetNAKString(code));
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Only selects the algorithm; nothing runs until a state is set and started.
        /// </summary>
        private void SetAlgorithm(byte algorithm)
        {
            ExecuteCmd(new AlgorithmSMCmd(algorithm, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
        }

        /// <summary>
        /// index picks the value slot; every caller in this class uses slot 1, for a zero-based
        /// scale index or a weight.
        /// </summary>
        public void SetAlgorithmValue(byte index, float value)
        {
            ExecuteCmd(new AlgorithmValueSMCmd(index, value, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
        }

        public void SetAlgorithmState(byte nState)
        {
            ExecuteCmd(new AlgorithmStateSMCmd(nState, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
        }

        /// <summary>
        /// Reads the state machine's last result code; callers treat 141 as a reason to wait and
        /// any other code with bits 0 to 6 set as failure.
        /// </summary>
        private byte GetAlgorithmError()
        {
            AlgorithmErrorSMCmd cmd = new AlgorithmErrorSMCmd(AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.ErrorCode;
        }

        /// <summary>
        /// Opens linear calibration for one scale: algorithm 1, then state 0 with the zero-based
        /// scale index in slot 1, then state 2, each run to completion. NoLoadLinearCalibration,
        /// CalibrateWeight, AbortCalibration and SaveCalibrationTable set only a state, so they
        /// rely on the algorithm selected here.
        /// </summary>
        public void StartLinearCalibration(ScaleConfig config)
        {
            SetAlgorithm(1);
            SetAlgorithmState(0);
            SetAlgorithmValue(1, config.ScaleNum - 1);
            StartAlgorithm();
            SetAlgorithmState(2);
            StartAlgorithm();
        }

        public void NoLoadLinearCalibration()
        {
            SetAlgorithmState(3);
            StartAlgorithm();
        }

        /// <summary>
        /// The reference weight goes into slot 1, replacing the scale index that
        /// StartLinearCalibration left there.
        /// </summary>
        public void CalibrateWeight(float weight)
        {
            SetAlgorithmValue(1, weight);
            SetAlgorithmState(4);
            StartAlgorithm();
        }

        /// <summary>
        /// The algorithm number comes from the caller; only state 0 is run.
        /// </summary>
        public void CalibrateAnalogOutput(byte algorithm)
        {
            SetAlgorithm(algorithm);
            SetAlgorithmState(0);
            StartAlgorithm();
        }

        public void AbortCalibration()
        {
            SetAlgorithmState(6);
            StartAlgorithm();
        }

        /// <summary>
        /// Returns true whenever state 7 completes; scale and weight are not sent, and a failure
        /// throws instead of returning false.
        /// </summary>
        public bool SaveCalibrationTable(byte scale, Single weight)
        {
            SetAlgorithmState(7);
            StartAlgorithm();
            return true;
        }
#endregion
#region System status
        /// <summary>
        /// The cell's number is written to the fixed CellError address, then that cell's flags are read.
        /// </summary>
        public byte ReadSystemStatusLoadCells(byte cell)
        {
            ExecuteCmd(new CellErrorCmd(cell, AccessMode.WRITE, AppManager.WeighManager.ISACConfig.DropAddress), 1500);
            CellErrorCmd cmd = new CellErrorCmd(cell, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.LoadCell;
        }

        public ushort ReadSystemStatusScale(byte scale)
        {
            WeightStatusCmd cmd = new WeightStatusCmd(scale, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.Status;
        }

        public uint ReadSystemStatusISAC()
        {
            SystemStatusCmd cmd = new SystemStatusCmd(AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.ISAC;
        }

        /// <summary>
        /// Reads five supply and sensor values, each command built with 1 (1f for temperature) as
        /// its first argument; returns true on success, otherwise the first failed read throws with
        /// monitor partly filled.
        /// </summary>
        public bool ReadISACMonitor(ISACMonitor monitor)
        {
            byte dropAddress = AppManager.WeighManager.ISACConfig.DropAddress;
            monitor.Excitation = (float)ExecuteReadCmd(new ExcitationMonitorCmd(1, AccessMode.READ, dropAddress), 1500);
            monitor.Supply = (float)ExecuteReadCmd(new VinVoltageCmd(1, AccessMode.READ, dropAddress), 1500);
            monitor.Reference = (float)ExecuteReadCmd(new VoltageReferenceCmd(1, AccessMode.READ, dropAddress), 1500);
            // Temperature is also read by ReadISACConfig, there through the constructor without
            // this first argument.
            monitor.Temperature = (float)ExecuteReadCmd(new TemperatureCmd(1f, AccessMode.READ, dropAddress), 1500);
            monitor.Votage = (float)ExecuteReadCmd(new CellDriveVoltageCmd(1, AccessMode.READ, dropAddress), 1500);
            return true;
        }
#endregion
#region Trim Cal
        /// <summary>
        /// Puts the zero-based scale index into slot 1 and then selects algorithm 12, in that
        /// order, without running any state. MeasureTrimCalAtPos then runs each position and
        /// CompleteTrimCal runs state 5.
        /// </summary>
        public void StartTrimCal(byte scale)
        {
            SetAlgorithmValue(1, scale - 1);
            SetAlgorithm(12);
        }

        public void MeasureTrimCalAtPos(byte position, float weight)
        {
            // Position 0 runs state 0 without rewriting slot 1, so the scale index from
            // StartTrimCal stays there; other positions replace slot 1 with weight and run the
            // state equal to the position number.
            if (position == 0)
            {
                PerformAlgorithm(position);
            }
            else
            {
                PerformAlgorithm(position, weight);
            }
        }

        public void CompleteTrimCal()
        {
            PerformAlgorithm(5);
        }
#endregion
#region Setpoints
        /// <summary>
        /// Reads six setpoint values for output nOutput while WeighAccessTimer is suspended,
        /// restarting it with 250 in finally. Any exception is caught and dropped: fields read
        /// before the failure keep their new values, the rest keep their old ones, and the caller
        /// is not told.
        /// </summary>
        public void ReadSetpointsData(Output setpoint, byte nOutput)
        {
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                setpoint.DigitalHostForce = ReadDigitalHostForce(nOutput);
                setpoint.DigitalHysterisis = ReadDigitalHysteresis(nOutput);
                setpoint.DigitalMode = ReadDigitalMode(nOutput);
                setpoint.DigitalOperator = ReadDigitalOperator(nOutput);
                setpoint.DigitalSetpoints = ReadDigitalSetpoints(nOutput);
                setpoint.DigitalVariable = ReadDigitalVariable(nOutput);
            }
            catch
            {
            }
            finally
            {
                // Runs on success and failure alike, so the timer restarts even after a failed
                // read.
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        /// <summary>
        /// Same timer suspension as the read. A failed write reaches the caller after the timer restarts
        /// and leaves the earlier fields already written.
        /// </summary>
        public void WriteSetpointsDataToISAC(Output setpoint, byte nOutput)
        {        
            try
            {
                AppManager.WeighManager.WeighAccessTimer.Suspend();
                // WriteDigitalHostForce takes the output number first and the value second; the
                // other five writers take the value first.
                WriteDigitalHostForce(nOutput, setpoint.DigitalHostForce);
                WriteDigitalHysteresis(setpoint.DigitalHysterisis, nOutput);
                WriteDigitalMode(setpoint.DigitalMode, nOutput);
                WriteDigitalOperator(setpoint.DigitalOperator, nOutput);
                WriteDigitalSetpoints(setpoint.DigitalSetpoints, nOutput);
                WriteDigitalVariable(setpoint.DigitalVariable, nOutput);
            }
            finally
            {
                AppManager.WeighManager.WeighAccessTimer.Start(250);
            }
        }

        public float ReadDigitalHysteresis(byte nOutput)
        {
            DigitalHysteresisCmd cmd = new DigitalHysteresisCmd(nOutput, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.DigitalHysteresis;
        }

        public void WriteDigitalHysteresis(float hys, byte nOutput)
        {
            DigitalHysteresisCmd cmd = new DigitalHysteresisCmd(nOutput, AccessMode.WRITE, hys, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
        }

        public byte ReadDigitalMode(byte nOutput)
        {
            DigitalModeCmd cmd = new DigitalModeCmd(nOutput, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.DigitalMode;
        }

        public void WriteDigitalMode(byte mode, byte nOutput)
        {
            DigitalModeCmd cmd = new DigitalModeCmd(nOutput, AccessMode.WRITE, mode, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
        }

        public byte ReadDigitalOperator(byte nOutput)
        {
            DigitalOperatorCmd cmd = new DigitalOperatorCmd(nOutput, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.DigitalOperator;
        }

        public void WriteDigitalOperator(byte op, byte nOutput)
        {
            DigitalOperatorCmd cmd = new DigitalOperatorCmd(nOutput, AccessMode.WRITE, op, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
        }

        public float ReadDigitalSetpoints(byte nOutput)
        {
            DigitalSetpointsCmd cmd = new DigitalSetpointsCmd(nOutput, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.DigitalSetPoint;
        }

        public void WriteDigitalSetpoints(float setpoint, byte nOutput)
        {

            DigitalSetpointsCmd cmd = new DigitalSetpointsCmd(nOutput, AccessMode.WRITE, setpoint, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
        }

        public ushort ReadDigitalVariable(byte nOutput)
        {
            DigitalVariableCmd cmd = new DigitalVariableCmd(nOutput, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.DigitalVarible;
        }

        public void WriteDigitalVariable(ushort val, byte nOutput)
        {
            DigitalVariableCmd cmd = new DigitalVariableCmd(nOutput, AccessMode.WRITE, val, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
        }

        public byte ReadDigitalHostForce(byte nOutput)
        {
            DigitalHostForceCmd cmd = new DigitalHostForceCmd(nOutput, AccessMode.READ, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
            return cmd.DigitalHostForce;
        }

        public void WriteDigitalHostForce(byte nOutput, byte hostForce)
        {
            DigitalHostForceCmd cmd = new DigitalHostForceCmd(nOutput, AccessMode.WRITE, hostForce, AppManager.WeighManager.ISACConfig.DropAddress);
            ExecuteCmd(cmd, 1500);
        }
#endregion

        /// <summary>
        /// True only when the port exists and reports itself open; no message is exchanged with the
        /// device, unlike ExecuteTestCmd.
        /// </summary>
        public bool IsReady
        {
            get
            {
                return m_SerialPort != null ? m_SerialPort.IsOpened : false;
            }
        }

        /// <summary>
        /// Selects algorithm 10 and runs state 0 with the busy-retry loop of PerformAlgorithm.
        /// </summary>
        public void ResetISAC()
        {
            SetAlgorithm(10);
            PerformAlgorithm(0);
       }

        /// <summary>
        /// The one port for the life of this object; every exchange in the class goes through it,
        /// one send and reply at a time, and Dispose closes it.
        /// </summary>
        private SyncPort m_SerialPort = new SyncPort();
    }
}
