using System;
using System.Diagnostics;

namespace GPlot
{
	/// <summary>
	/// Trace listener that hands every trace message to the log window of the main form.
	/// A null message is passed on as it is: the handler ignores it.
	/// </summary>
	public class WindowLogTraceListener : TraceListener
	{
		public delegate void WriteTraceEvent(string msg);

		public event WriteTraceEvent OnWriteTrace;

		public override void Write(string message)
		{
			if (OnWriteTrace != null)
				OnWriteTrace(message);
		}

		public override void WriteLine(string message)
		{
			if (OnWriteTrace != null)
				OnWriteTrace(message);
		}
	}
}
