/*
 * Converts between serial port names of the form COMn and port numbers, using the port list
 * SerialNET reports.
 */
using System;
using System.Collections.Generic;
using SerialNET;

using Zalnolia.quaraRen.Exceptions;

namespace Zalnolia.quaraRen.Port
{
    public delegate void PortEventHandler();

    public class PortUtil
    {
        /// <summary>
        /// "COM5" becomes 5 and "7" stays 7. Any text that fails to parse is rethrown as
        /// SerialPortException with the cause attached.
        /// </summary>
        public static int GetPortNumber(string portName)
        {
            try
            {
                if (portName.IndexOf("COM") != -1)
                {
                    portName = portName.Remove(0, 3);
                }

                return Int32.Parse(portName);
            }
            catch (Exception e)
            {
                throw new SerialPortException("Invalid Com Port Number.", e);
            }
        }

        /// <summary>
        /// Each byte in the list becomes one name, in the same order.
        /// </summary>
        public static string[] GetPortNames()
        {
            byte[] ports = SerialNET.Port.List;
            int count = ports.GetLength(0);

            string[] names = new string[count];
            for (int i = 0; i < count; ++i)
            {
                names[i] = "COM" + ports[i].ToString();
            }

            return names;
        }
    }
}
