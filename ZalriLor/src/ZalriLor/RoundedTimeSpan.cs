/*
 * Wraps a TimeSpan whose ticks are rounded to a chosen number of fractional-second digits, and
 * formats it with that many digits.
 */
using System;

namespace ZalriLor
{
	// timespan rounded to X digits
	// because TimeSpan does not provide a Construct with precision
	public struct RoundedTimeSpan
	{
		private const int MICROS = 7;
		private TimeSpan _timeSpan;
		private int _precision;
		public RoundedTimeSpan(long ticks, int precision)
		{
			if (precision < 0) { throw new ArgumentException("Precision positive integer required."); }
			_precision = precision;
			// TimeSpan ticks give seven fractional digits. For precision 3, micros is 10,000, so
			// 12,345,678 ticks round to 12,350,000, which is 1.235 s.
			int micros = (int)Math.Pow(10, (MICROS - precision));
			this._timeSpan = new TimeSpan((long)Math.Round(1.0 * ticks / micros) * micros);
		}
		public TimeSpan TimeSpan { get { return this._timeSpan; } }

		// standard toString
		public override string ToString()
		{
			return this.ToString(this._precision);
		}

		public string ToString(int length)
		{
			string result = "";
			int truncate = MICROS - length;
			string withMicros = _timeSpan.ToString();
			bool hasFractional = (_timeSpan.Ticks % TimeSpan.TicksPerSecond) != 0;
			if ((hasFractional == false) && (length == 0)) { return withMicros; }
			if (hasFractional == false) { withMicros = withMicros + "." + new String('0', MICROS); }
			// Cuts the seven-digit fraction down: "00:00:01.2350000" with length 3 drops four
			// characters, giving "00:00:01.235".
			int truncateIndex = withMicros.Length - truncate;
			if (truncateIndex >= 0)
			{
				if (truncateIndex <= withMicros.Length)
				{
					result = withMicros.Substring(0, truncateIndex);
				}
				else
				{
					result = withMicros;
				}
			}
			return result;
		}
	}
}
