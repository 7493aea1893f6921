/*
 * Converts the GDI+ property items of an Image to and from a list of decoded values. The
 * constructor takes the item's Id as the tag and reads its raw bytes by its type code into boxed
 * values: a string, bytes, ushorts, uints, ints, UFraction or Fraction. For a few tags it then
 * recasts them to DateTime or an enum. ToPropertyItem runs the other way: it picks the wire type
 * from the runtime type of the first value and writes every value end to end. FromImage decodes
 * all items of an image, and Find looks one up by tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

namespace Valnevex.Imaging.Exif
{
	public class ExifProperty
	{
		private ExifTag m_ExifTag;
		/// <summary>
		/// Set only while decoding, from the item's Type; ToPropertyItem does not read it and picks
		/// the type again from the values.
		/// </summary>
		private ExifPropertyTag m_ExifPropertyTag;
		/// <summary>
		/// Holds the typed list when ListToTyped produced any values, else the raw decoded list.
		/// </summary>
		private List<object> m_Value;

		/// <summary>
		/// Returns the first property whose tag matches, or null when none does.
		/// </summary>
		public static ExifProperty Find(List<ExifProperty> list, ExifTag exifTag)
		{
			ExifProperty exifPropertyReturn = null;
			exifPropertyReturn = list.Find(
				delegate(ExifProperty exifProperty)
				{
					if (exifProperty.ExifTag == exifTag) return true;
					else return false;
				});
			return exifPropertyReturn;
		}

		public static List<ExifProperty> FromImage(Image image)
		{
			List<ExifProperty> list = new List<ExifProperty>();
			// An item whose decoding throws is written to the console and left out, so the list
			// can be shorter than PropertyItems.
			foreach (PropertyItem propertyItem in image.PropertyItems)
			{
				try
				{
					ExifProperty exifProperty = new ExifProperty(propertyItem);
					list.Add(exifProperty);
				}
				catch (Exception exc)
				{
					Console.WriteLine(exc.ToString());
				}
			}
			return list;
		}

		/// <summary>
		/// Byte sizes of the EXIF SHORT and LONG; a RATIONAL is two LONGs.
		/// </summary>
		private readonly int SizeOfShort = 2;
		private readonly int SizeOfLong = 4;
		private readonly int SizeOfRational = 8;

		public ExifProperty(PropertyItem propertyItem)
		{
			// The Id is cast directly, so ids the enum does not name are kept as bare numbers.
			m_ExifTag = (ExifTag)propertyItem.Id;
			m_Value = PropertyItemToObject(propertyItem);
		}

		public override string ToString()
		{
			return m_ExifTag.ToString();
		}

		/// <summary>
		/// Puts a space after each value, so 1 and 2 give "1 2 " with a trailing space; an empty
		/// list gives null.
		/// </summary>
		public string ToStringLong()
		{
			string strReturn = null;
			if (m_Value != null)
			{
				foreach (object item in m_Value)
				{
					strReturn += item.ToString();
					strReturn += " ";
				}
			}
			return strReturn;
		}

		private List<object> PropertyItemToObject(PropertyItem propertyItem)
		{
			// Type is a short; the unchecked ushort cast lets it map onto the enum without an
			// overflow check.
			m_ExifPropertyTag = (ExifPropertyTag)unchecked((ushort)propertyItem.Type);
			List<object> valuesUntyped = new List<object>();
			switch (m_ExifPropertyTag)
			{
				case ExifPropertyTag.ASCII:
					valuesUntyped = TagASCIIToList(propertyItem);
				break;
				case ExifPropertyTag.Byte:
					valuesUntyped = TagByteToList(propertyItem);
					break;
				case ExifPropertyTag.Short:
					valuesUntyped = TagShortToList(propertyItem);
					break;
				case ExifPropertyTag.Long:
					valuesUntyped = TagLongToList(propertyItem);
					break;
				case ExifPropertyTag.SLong:
					valuesUntyped = TagSLongToList(propertyItem);
					break;
				case ExifPropertyTag.Rational:
					valuesUntyped = TagRationalToList(propertyItem);
					break;
				case ExifPropertyTag.SRational:
					valuesUntyped = TagSRationalToList(propertyItem);
					break;
				// An unknown type code yields a single byte 0; written back, this becomes a
				// one-byte Byte item.
				default:
					valuesUntyped.Add((byte)0);
					break;
			}
			List<object> valuesTyped = ListToTyped(m_ExifTag, valuesUntyped);
			// ListToTyped returns an empty list for tags it does not handle, so the raw values are
			// kept in that case.
			return valuesTyped.Count == 0 ? valuesUntyped : valuesTyped;
		}

		/// <summary>
		/// Each cast unboxes, so it works only when the decoded box matches the enum's underlying
		/// type. A mismatch throws InvalidCastException, which reaches FromImage and drops the
		/// property.
		/// </summary>
		private List<object> ListToTyped(ExifTag exifTag, List<object> values)
		{
			List<object> valuesReturn = new List<object>();
			switch (exifTag)
			{
				// The string cast relies on the item having been decoded as ASCII.
				case ExifTag.DateTime:
					foreach (object value in values)
					valuesReturn.Add(Convert.ToDateTime((string)value));
				break;
				case ExifTag.Orientation:
					foreach (object value in values)
					valuesReturn.Add((Orientation)value);
					break;
				case ExifTag.Flash:
					foreach (object value in values)
						valuesReturn.Add((Flash)value);
					break;
				case ExifTag.ExposureProgram:
					foreach (object value in values)
						valuesReturn.Add((ExposureProgram)value);
					break;
				case ExifTag.MeteringMode:
					foreach (object value in values)
						valuesReturn.Add((MeteringMode)value);
					break;
				case ExifTag.ColorSpace:
					foreach (object value in values)
						valuesReturn.Add((ColorSpace)value);
					break;
				case ExifTag.ExposureMode:
					foreach (object value in values)
						valuesReturn.Add((ExposureMode)value);
					break;
				case ExifTag.Contrast:
					foreach (object value in values)
						valuesReturn.Add((Contrast)value);
					break;
			}
			return valuesReturn;
		}

		private List<object> TagASCIIToList(PropertyItem propertyItem)
		{
			List<object> values = new List<object>();
			ASCIIEncoding ascii = new ASCIIEncoding();
			// Len - 1 drops the trailing NUL: a Len of 20 gives 19 characters. A Len of 0 gives a
			// negative count and throws.
			values.Add(ascii.GetString(propertyItem.Value, 0, propertyItem.Len - 1));
			return values;
		}

		private List<object> TagByteToList(PropertyItem propertyItem)
		{
			List<object> values = new List<object>();
			for (int ix = 0; ix < propertyItem.Len; ix++)
				values.Add(propertyItem.Value[ix]);
			return values;
		}

		private List<object> TagShortToList(PropertyItem propertyItem)
		{
			List<object> values = new List<object>();
			// Reads one value every 2 bytes in machine byte order: a Len of 6 gives values at
			// offsets 0, 2 and 4.
			for (int ix = 0; ix < propertyItem.Len; ix += SizeOfShort)
				values.Add(BitConverter.ToUInt16(propertyItem.Value, ix));
			return values;
		}

		private List<object> TagLongToList(PropertyItem propertyItem)
		{
			List<object> values = new List<object>();
			for (int ix = 0; ix < propertyItem.Len; ix += SizeOfLong)
				values.Add(BitConverter.ToUInt32(propertyItem.Value, ix));
			return values;
		}

		private List<object> TagSLongToList(PropertyItem propertyItem)
		{
			List<object> values = new List<object>();
			for (int ix = 0; ix < propertyItem.Len; ix += SizeOfLong)
				values.Add(BitConverter.ToInt32(propertyItem.Value, ix));
			return values;
		}

		private List<object> TagRationalToList(PropertyItem propertyItem)
		{
			List<object> values = new List<object>();
			// Each rational is a numerator followed by a denominator: a Len of 16 gives fractions
			// at offsets 0 and 8.
			for (int ix = 0; ix < propertyItem.Len; ix += SizeOfRational)
			{
				uint ulnNumerator = BitConverter.ToUInt32(propertyItem.Value, ix);
				uint ulnDenominator = BitConverter.ToUInt32(propertyItem.Value, ix + SizeOfLong);
				values.Add(new UFraction(ulnNumerator, ulnDenominator));
			}
			return values;
		}

		private List<object> TagSRationalToList(PropertyItem propertyItem)
		{
			List<object> values = new List<object>();
			for (int ix = 0; ix < propertyItem.Len; ix += SizeOfRational)
			{
				int ilnNumerator = BitConverter.ToInt32(propertyItem.Value, ix);
				int ilnDenominator = BitConverter.ToInt32(propertyItem.Value, ix + SizeOfLong);
				values.Add(new Fraction(ilnNumerator, ilnDenominator));
			}
			return values;
		}

		/// <summary>
		/// Fills the caller's item: Id from the tag, and Len from the encoded array so that it
		/// always matches Value.
		/// </summary>
		public void ToPropertyItem(PropertyItem propertyItem)
		{
			short exifType = 0;
			propertyItem.Id = (int)m_ExifTag;
			propertyItem.Value = ToPropertyItemValue(ref exifType);
			propertyItem.Len = propertyItem.Value.Length;
			propertyItem.Type = exifType;
		}

		private byte[] ToPropertyItemValue(ref short exifType)
		{
			byte[] bytRetVal = null;
			// The first value's type decides the encoding for all of them. Enums are reduced to
			// their underlying type so they are written as plain numbers. An empty list throws
			// here.
			Type type = m_Value[0].GetType();
			if (type.IsEnum)
				type = Enum.GetUnderlyingType(type);
			if (type == typeof(DateTime))
			{
				// Only the first DateTime is written; the "\0" restores the terminator that
				// TagASCIIToList strips.
				DateTime self = (DateTime)Value[0];
				bytRetVal = Encoding.ASCII.GetBytes(Convert.ToExifDateTime(self) + "\0");
				exifType = (short)ExifPropertyTag.ASCII;
			}
			else if (type == typeof(byte))
			{
				bytRetVal = ValuesToBytes(delegate(List<byte> bytes, object value) { bytes.Add((byte)value); });
				exifType = (short)ExifPropertyTag.Byte;
			}
			else if (type == typeof(ushort))
			{
				bytRetVal = ValuesToBytes(delegate(List<byte> bytes, object value) { bytes.AddRange(BitConverter.GetBytes((ushort)value)); });
				exifType = (short)ExifPropertyTag.Short;
			}
			else if (type == typeof(uint))
			{
				bytRetVal = ValuesToBytes(delegate(List<byte> bytes, object value) { bytes.AddRange(BitConverter.GetBytes((uint)value)); });
				exifType = (short)ExifPropertyTag.Long;
			}
			else if (type == typeof(int))
			{
				bytRetVal = ValuesToBytes(delegate(List<byte> bytes, object value) { bytes.AddRange(BitConverter.GetBytes((int)value)); });
				exifType = (short)ExifPropertyTag.SLong;
			}
			else if (type == typeof(UFraction))
			{
				bytRetVal = ValuesToBytes(delegate(List<byte> bytes, object value) { bytes.AddRange(BitConverter.GetBytes(((UFraction)value).Numerator)); bytes.AddRange(BitConverter.GetBytes(((UFraction)value).Denominator)); });
				exifType = (short)ExifPropertyTag.Rational;
			}
			else if (type == typeof(Fraction))
			{
				bytRetVal = ValuesToBytes(delegate(List<byte> bytes, object value) { bytes.AddRange(BitConverter.GetBytes(((Fraction)value).Numerator)); bytes.AddRange(BitConverter.GetBytes(((Fraction)value).Denominator)); });
				exifType = (short)ExifPropertyTag.SRational;
			}
			else if (type == typeof(string))
			{
				// Only the first string is written, NUL-terminated like the DateTime case.
				bytRetVal = Encoding.ASCII.GetBytes(((string)Value[0] + "\0"));
				exifType = (short)ExifPropertyTag.ASCII;
			}
			else if (type == typeof(Bitmap))
			{
				// The Bitmap goes in as the ASCII bytes of the text from Convert.ToBase64, tagged
				// as Byte.
				bytRetVal = Encoding.ASCII.GetBytes(Convert.ToBase64(Value[0] as Image));
				exifType = (short)ExifPropertyTag.Byte;
			}
			// Stays null when no branch matches; ToPropertyItem then fails on Value.Length.
			return bytRetVal;
		}

		/// <summary>
		/// Every value in turn, as addValue writes it, end to end.
		/// </summary>
		private byte[] ValuesToBytes(Action<List<byte>, object> addValue)
		{
			List<byte> bytes = new List<byte>();
			foreach (object value in m_Value)
				addValue(bytes, value);
			return bytes.ToArray();
		}

		public ExifTag ExifTag
		{
			get { return m_ExifTag; }
			// Changing the tag leaves the values as they were decoded for the old tag.
			set { m_ExifTag = value; }
		}

		public List<object> Value
		{
			get { return m_Value; }
		}
	}
}
