/*
 * Converts between unsigned counts and short SI strings such as "12K" or "5.6M", in steps of 1000.
 * Negative input gives "" when formatting or 0 when parsing, and the narrower Parse methods clamp
 * ParseU64's result to their type's maximum.
 */
namespace SI_Class
{
	internal static class SI
	{
		public static string
		ToString (
			double	number
		)
		{
			if (0 > number) return "";
			return ToString ((ulong) number);
		}

		public static string
		ToString (
			long	number
		)
		{
			if (0 > number) return "";
			return ToString ((ulong) number);
		}

		public static string
		ToString (
			ulong	number
		)
		{
			// Values below 10000 print in full. 12345 becomes 12.345 and prints as "12K", while
			// 5600000 is divided twice to 5.6 and gives "5.6M".
			if (10000 > number) return number.ToString ();

			double	n = number / 1000.0;
				if (1000 > n) return SingleDecimal (n) + "K";
			n /= 1000;	if (1000 > n) return SingleDecimal (n) + "M";
			n /= 1000;	if (1000 > n) return SingleDecimal (n) + "G";
			n /= 1000;	if (1000 > n) return SingleDecimal (n) + "T";
			n /= 1000;	if (1000 > n) return SingleDecimal (n) + "P";
			n /= 1000;	return SingleDecimal (n) + "E";
		}

		private static string
		SingleDecimal (
			double	number
		)
		{
			// Ten or more prints with no decimal, and below ten with one decimal.
			if (10 <= number) return number.ToString ("F0");
			return number.ToString ("F1");
		}

		public static int
		ParseI32 (
			string	s
		)
		{
			ulong	u = ParseU64 (s);
			if (int.MaxValue < u) return int.MaxValue;
			return (int) u;
		}

		public static uint
		ParseU32 (
			string	s
		)
		{
			ulong	u = ParseU64 (s);
			if (uint.MaxValue < u) return uint.MaxValue;
			return (uint) u;
		}

		public static long
		ParseI64 (
			string	s
		)
		{
			ulong	u = ParseU64 (s);
			if (long.MaxValue < u) return long.MaxValue;
			return (long) u;
		}

		public static ulong
		ParseU64 (
			string	s
		)
		{
			if (null == s) return 0;

			int	last = s.Length - 1;
			if (0 > last) return 0;

			char	mul = s [last];
			ulong	m;

			// With no suffix, the whole string must parse as a ulong; otherwise the result is 0.
			if (char.IsDigit (mul))
			{
				ulong.TryParse (s, out m);
				return m;
			}

			double	d;
			if (! double.TryParse (s.Substring (0, last), out d)) return 0;
			if (0 > d) return 0;
			// The value is scaled to K first: "1.5M" gives 1500, then one more ×1000 reaches
			// 1500000. Suffixes are case-sensitive, and any other letter returns 0.
			m = (ulong) (d * 1000);

			     if ('K' == mul) { return m; }
			m *= 1000; if ('M' == mul) { return m; }
			m *= 1000; if ('G' == mul) { return m; }
			m *= 1000; if ('T' == mul) { return m; }
			m *= 1000; if ('P' == mul) { return m; }
			m *= 1000; if ('E' == mul) { return m; }

			return 0;
		}
	}
}
