/*
 * Formats and parses dates and times in fixed ISO 8601 layouts using the invariant culture, so the
 * output does not depend on the machine's locale. Each formatting method picks one entry of the
 * formats table, and TryParseExact accepts any of those seven layouts, so Validate can print each
 * formatted string next to its parsed value. The overloads without parameters format Now, which is
 * the system clock plus an offset kept by the Now setter.
 */
using System;

namespace ISO8601_Class
{
	internal static class ISO8601
	{
		/// <summary>
		/// Order matters: each formatting method below selects its layout by index, so reordering
		/// the entries changes what those methods print.
		/// </summary>
		private static string[]
		formats = new string[7]
		{
			"yyyy-MM-dd HH:mm:ss.fff",	// 0. DateTime
			"yyyy-MM-dd HH:mm:ss",		// 1. DateTimeHMS
			"yyyy-MM-dd HH:mm",		// 2. DateTimeHM
			"yyyy-MM-dd",			// 3. Date
			"HH:mm:ss.fff",			// 4. Time
			"HH:mm:ss",			// 5. TimeHMS
			"HH:mm"				// 6. TimeHM
		};

		/// <summary>
		/// Offset that Now adds to the system clock; it is zero until Now is set.
		/// </summary>
		private static TimeSpan	local = new TimeSpan (0);

		public static System.DateTime
		Now
		{
			get
				{ return System.DateTime.Now + local; }
			// Only the difference from the clock is stored, so Now keeps running from the value
			// set: set it to 12:00 and one minute later it reads 12:01.
			set
				{ local = value - System.DateTime.Now; }
		}

		public static string
		Time ()		{ return Time   (Now); }

		public static string
		TimeHMS ()	{ return TimeHMS(Now); }

		public static string
		TimeHM ()	{ return TimeHM (Now); }

		public static string
		Date ()		{ return Date (Now); }

		public static string
		DateTime ()	{ return DateTime  (Now); }

		public static string
		DateTimeHMS ()	{ return DateTimeHMS(Now); }

		public static string
		DateTimeHM ()	{ return DateTimeHM (Now); }


		public static string
		Time (
			TimeSpan	timespan
		)
		{
			// A negative span becomes midnight, and a span of a day or more rolls into the next
			// date, so 25:30 prints as 01:30.
			if (TimeSpan.Zero > timespan) timespan = TimeSpan.Zero;
			return Time (Now.Date + timespan);
		}

		public static string
		TimeHMS (
			TimeSpan	timespan
		)
		{
			if (TimeSpan.Zero > timespan) timespan = TimeSpan.Zero;
			return TimeHMS (Now.Date + timespan);
		}

		public static string
		TimeHM (
			TimeSpan	timespan
		)
		{
			if (TimeSpan.Zero > timespan) timespan = TimeSpan.Zero;
			return TimeHM (Now.Date + timespan);
		}


		public static string
		Time (
			System.DateTime	datetime
		)
		{
			return datetime.ToString (formats[4], System.Globalization.CultureInfo.InvariantCulture);
		}

		public static string
		TimeHMS (
			System.DateTime	datetime
		)
		{
			return datetime.ToString (formats[5], System.Globalization.CultureInfo.InvariantCulture);
		}

		public static string
		TimeHM (
			System.DateTime	datetime
		)
		{
			return datetime.ToString (formats[6], System.Globalization.CultureInfo.InvariantCulture);
		}


		public static string
		Date (
			System.DateTime	datetime
		)
		{
			return datetime.ToString (formats[3], System.Globalization.CultureInfo.InvariantCulture);
		}


		public static string
		DateTime (
			System.DateTime	datetime
		)
		{
			return datetime.ToString (formats[0], System.Globalization.CultureInfo.InvariantCulture);
		}

		public static string
		DateTimeHMS (
			System.DateTime	datetime
		)
		{
			return datetime.ToString (formats[1], System.Globalization.CultureInfo.InvariantCulture);
		}

		public static string
		DateTimeHM (
			System.DateTime	datetime
		)
		{
			return datetime.ToString (formats[2], System.Globalization.CultureInfo.InvariantCulture);
		}


		public static System.DateTime
		TryParseExact (
			string	str
		)
		{
			System.DateTime	datetime;
			// The returned success flag is ignored. A string that matches none of the formats
			// leaves datetime at its default, 0001-01-01 00:00:00, and that value is returned. A
			// time-only string such as "14:05" takes the current date, as DateTimeStyles.None
			// allows.
			System.DateTime.TryParseExact (
				str,
				formats,
				System.Globalization.CultureInfo.InvariantCulture,
				System.Globalization.DateTimeStyles.None,
				out datetime);
			return datetime;
		}


		public static void
		Validate ()
		{
			System.DateTime	dt	= Now;
			TimeSpan	ts	= dt.TimeOfDay;

			Console.WriteLine ("\nTryParseExact.ToString() = Function = Result");

			Console.WriteLine ("\nUsing DateTime\n");
			Validate ("DateTime",		DateTime    (dt));
			Validate ("Date",		Date        (dt));
			Validate ("DateTimeHMS",	DateTimeHMS (dt));
			Validate ("DateTimeHM",		DateTimeHM  (dt));
			Validate ("Time",		Time        (dt));
			Validate ("TimeHMS",		TimeHMS     (dt));
			Validate ("TimeHM",		TimeHM      (dt));

			Console.WriteLine ("\nUsing Timespan\n");
			// The TimeSpan overloads add ts to today's date, so these lines show the same time of
			// day as the DateTime lines above.
			Validate ("Time",		Time        (ts));
			Validate ("TimeHMS",		TimeHMS     (ts));
			Validate ("TimeHM",		TimeHM      (ts));
		}

		public static void
		Validate (
			string	description,
			string	s
		)
		{
			// The parsed value is printed with DateTime's default ToString, so its layout follows
			// the current culture, unlike s.
			Console.WriteLine (TryParseExact (s) + " = " + description.PadLeft (15) + " = " + s);
		}
	}
}
