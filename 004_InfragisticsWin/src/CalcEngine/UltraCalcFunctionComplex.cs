using System;
using System.Globalization;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Holds the complex number type that the im* functions share.
	/// </summary>
	internal static class UltraCalcFunctionComplex
	{
		/// <summary>
		/// A complex number read from and written as text such as "3+4i", "-2j" or "5".
		/// </summary>
		internal class ComplexNumber
		{
			private CultureInfo culture;
			private double real;
			private double imaginary;
			private string suffix = "i";
			private bool isValid;

			private ComplexNumber(CultureInfo culture, double real, double imaginary, string suffix)
			{
				this.culture = culture;
				this.real = real;
				this.imaginary = imaginary;
				this.suffix = suffix;
				this.isValid = !double.IsNaN(real) && !double.IsInfinity(real) && !double.IsNaN(imaginary) && !double.IsInfinity(imaginary);
			}

			/// <summary>
			/// Reads the text in the culture; text that is not a complex number leaves IsValid false.
			/// </summary>
			public ComplexNumber(CultureInfo culture, string text)
			{
				this.culture = culture;
				text = (text ?? string.Empty).Trim();

				if (text.EndsWith("i") || text.EndsWith("j"))
				{
					this.suffix = text.Substring(text.Length - 1);
					text = text.Substring(0, text.Length - 1);

					// The imaginary part starts at the last sign that is not an exponent's.
					int split = text.Length - 1;
					while (split > 0 && !((text[split] == '+' || text[split] == '-') && char.ToUpperInvariant(text[split - 1]) != 'E'))
						split--;

					string realText = text.Substring(0, Math.Max(split, 0));
					string imaginaryText = text.Substring(Math.Max(split, 0));

					if (imaginaryText == "" || imaginaryText == "+" || imaginaryText == "-")
						imaginaryText += "1";

					this.isValid = this.Parse(imaginaryText, out this.imaginary)
						&& (realText.Length == 0 || this.Parse(realText, out this.real));
				}
				else
					this.isValid = this.Parse(text, out this.real);
			}

			private bool Parse(string text, out double number)
			{
				return double.TryParse(text, NumberStyles.Float, this.culture, out number);
			}

			public bool IsValid
			{
				get { return this.isValid; }
			}

			/// <summary>
			/// The principal square root.
			/// </summary>
			public ComplexNumber Sqrt()
			{
				double modulus = Modulus(this.real, this.imaginary);
				double rootReal = Math.Sqrt((modulus + this.real) / 2);
				double rootImaginary = Math.Sqrt((modulus - this.real) / 2);

				return new ComplexNumber(this.culture, rootReal, this.imaginary < 0 ? -rootImaginary : rootImaginary, this.suffix);
			}

			public ComplexNumber Sin()
			{
				return new ComplexNumber(this.culture,
					Math.Sin(this.real) * Math.Cosh(this.imaginary),
					Math.Cos(this.real) * Math.Sinh(this.imaginary),
					this.suffix);
			}

			/// <summary>
			/// Raises the number to a real power through its polar form; zero to a power that is not positive is invalid.
			/// </summary>
			public ComplexNumber Power(double power)
			{
				double modulus = Modulus(this.real, this.imaginary);

				if (modulus == 0)
					return new ComplexNumber(this.culture, power > 0 ? 0 : double.NaN, 0, this.suffix);

				double newModulus = Math.Pow(modulus, power);
				double angle = Math.Atan2(this.imaginary, this.real) * power;

				return new ComplexNumber(this.culture, newModulus * Math.Cos(angle), newModulus * Math.Sin(angle), this.suffix);
			}

			private static double Modulus(double real, double imaginary)
			{
				return Math.Sqrt(real * real + imaginary * imaginary);
			}

			/// <summary>
			/// Writes the number as it is read: a zero part is left out, and an imaginary part of 1 is the suffix alone.
			/// </summary>
			public override string ToString()
			{
				if (this.imaginary == 0)
					return this.Format(this.real);

				string imaginaryText = this.imaginary == 1 ? "" : this.imaginary == -1 ? "-" : this.Format(this.imaginary);

				if (this.real == 0)
					return imaginaryText + this.suffix;

				return this.Format(this.real) + (this.imaginary > 0 ? "+" : "") + imaginaryText + this.suffix;
			}

			private string Format(double number)
			{
				return number.ToString("G15", this.culture);
			}
		}
	}
}
