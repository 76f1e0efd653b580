/*
 * Holds a printer's name, type and connection flag; only code in this assembly can create one, and
 * others only read it.
 */
using System;

namespace PrinterModule
{
	public class PrinterInformation
	{
		public string Name { get; private set; }

		public PrinterType Type { get; private set; }

		public bool Connected { get; private set; }

		internal PrinterInformation(string name, PrinterType type, bool connected)
		{
			Name = name;
			Type = type;
			Connected = connected;
		}
	}
}
