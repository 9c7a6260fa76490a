/*
 * Converts between "COM" port names and port numbers.
 */
using System;
using System.Collections.Generic;
using Zalnolia.quaraRen.Exceptions;

namespace Zalnolia.quaraRen.Port
{
	public delegate void PortEventHandler();

	public class PortUtil
	{
		public static int GetPortNumber(string portName)
		{
			try
			{
				// If "COM" appears anywhere, the first three characters are removed; for example,
				// "COM3" becomes "3", which parses to 3.
				if (portName.IndexOf("COM") != -1)
				{
					portName = portName.Remove(0, 3);
				}
				return (Int32.Parse(portName));
			}
			catch (Exception e)
			{
				// Any failure, including null or non-numeric input, is rethrown as
				// SerialPortException with the original as inner exception.
				throw new SerialPortException("Invalid Com Port Number.", e);
			}
		}

		public static string[] GetPortNames()
		{
			byte[] ports = SerialNET.Port.List;
			int length = ports.GetLength(0);
			string[] names = new string[length];
			for (int i = 0; i < length; i++)
			{
				// Each listed byte becomes a name, for example 4 becomes "COM4".
				names[i] = "COM" + ports[i];
			}
			return names;
		}
	}
}
