/*
 * Holds an unsigned numerator and denominator and prints them as a reduced fraction, the way
 * metadata values such as exposure times are shown. ToString works on copies: a zero denominator
 * becomes 1, Reduce divides both parts by their greatest common divisor, and the result is printed
 * as "0", a whole number, or "n/d". The stored parts are never changed by printing.
 */

namespace Valnevex.Imaging.Exif
{
	public class UFraction
	{
		#region --Private Members--
		//=========================================================
		private uint m_Numerator;
		/// <summary>
		/// Stored exactly as given, zero included; zero is only replaced while printing.
		/// </summary>
		private uint m_Denominator;
		//=========================================================
		#endregion
		#region --Public Members--
		//=========================================================
		public UFraction(uint numerator, uint denominator)
		{
			m_Numerator = numerator;
			m_Denominator = denominator;
		}

		/// <summary>
		/// Outputs the reduced contents of a Fraction to a string.
		/// </summary>
		/// <returns>A string which contains a reduced fraction such as 5/32</returns>
		public override string ToString()
		{
			uint numerator = m_Numerator;
			// GCD never stops when one argument is zero, so a zero denominator becomes 1 first;
			// 7/0 prints as "7".
			uint denominator = m_Denominator == 0 ? 1 : m_Denominator;

			// Example: 10/32 has a GCD of 2 and becomes 5/16.
			Reduce(ref numerator, ref denominator);
      
			string fractionString;
			if (numerator == 0) 
				fractionString = "0";
			else if (denominator == 1)
				fractionString = numerator + "";
			else
				fractionString = numerator + "/" + denominator;
         
			return fractionString;
		}

		/// <summary>
		/// Auto-Reduces the passed fraction
		/// </summary>
		/// <param name="numerator">Reference to the fraction's numerator</param>
		/// <param name="denominator">Reference to the fraction's denominator</param>
		static void Reduce(ref uint numerator, ref uint denominator)
		{
			// A zero numerator is skipped because GCD(0, d) would never end; ToString prints it as
			// "0".
			if (numerator != 0)
			{
				uint gcd = GCD(numerator, denominator);

				numerator = numerator/gcd;
				denominator = denominator/gcd;
			}
		}

		/// <summary>
		/// Returns the Greatest Common Divisor of two integral numbers
		/// </summary>
		/// <param name="num1">First integer to evaluate</param>
		/// <param name="num2">Second integer to evaluate</param>
		static uint GCD(uint num1, uint num2)
		{
			// Euclid's algorithm by repeated subtraction; both arguments must be nonzero. Example:
			// GCD(10, 32) goes 10,22 → 10,12 → 10,2 → 8,2 → 6,2 → 4,2 → 2,2, giving 2.
			while (num1 != num2)
			{
				if (num1 > num2)
					num1 -= num2;
				else
					num2 -= num1;
			}
			return num1;
		}

		/// <summary>
		/// The setters change the stored values, and the next ToString reduces them again.
		/// </summary>
		public uint Numerator
		{
			get { return m_Numerator; }
			set { m_Numerator = value; }
		}
		public uint Denominator
		{
			get { return m_Denominator; }
			set { m_Denominator = value; }
		}
		//=========================================================
		#endregion
	} // End class
} // End namespace
