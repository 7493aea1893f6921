/*
 * The signed version of UFraction: it holds an int numerator and denominator and prints them as a
 * reduced fraction. ToString works on copies. A zero denominator becomes 1, a negative denominator
 * moves its sign to the numerator, and Reduce divides both by the GCD of their absolute values.
 * The result is printed as "0", a whole number, or "n/d" with any minus sign on the numerator.
 */
using System;

namespace Valnevex.Imaging.Exif
{
	public class Fraction
	{
		#region --Private Members--
		//=========================================================
		private int m_Numerator;
		/// <summary>
		/// May be zero or negative; both cases are handled only in ToString.
		/// </summary>
		private int m_Denominator;
		//=========================================================
		#endregion
		#region --Public Members--
		//=========================================================
		public Fraction(int numerator, int denominator)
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
			int numerator = m_Numerator;
			// A zero denominator would stop GCD from ever ending, so 5/0 prints as "5".
			int denominator = m_Denominator == 0 ? 1 : m_Denominator;

			// Makes the denominator positive, because GCD needs two positive arguments. Example:
			// 3/-6 becomes -3/6.
			if (denominator < 0)
			{
				numerator *= -1;
				denominator *= -1;
			}

			// Example: -3/6 has a GCD of 3 and becomes -1/2.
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
		static void Reduce(ref int numerator, ref int denominator)
		{
			if (numerator != 0)
			{
				// Math.Abs gives GCD a positive first argument, and the sign stays on the
				// numerator. Math.Abs throws OverflowException for int.MinValue.
				int gcd = GCD(Math.Abs(numerator), denominator);

				numerator = numerator/gcd;
				denominator = denominator/gcd;
			}
		}

		/// <summary>
		/// Returns the Greatest Common Divisor of two integral numbers
		/// </summary>
		/// <param name="num1">First integer to evaluate</param>
		/// <param name="num2">Second integer to evaluate</param>
		static int GCD(int num1, int num2)
		{
			// The same subtraction loop as in UFraction; it ends only when both arguments start
			// positive.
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
		/// The setters store the raw value; sign and reduction are applied only when printing.
		/// </summary>
		public int Numerator
		{
			get { return m_Numerator; }
			set { m_Numerator = value; }
		}
		public int Denominator
		{
			get { return m_Denominator; }
			set { m_Denominator = value; }
		}
		//=========================================================
		#endregion
	} // End class
} // End namespace
