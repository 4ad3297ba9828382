// Stand-in for the Ivi.Visa formatted I/O: C-style Printf and Scanf over a message-based session.
namespace Ivi.Visa
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;

    internal sealed class FormattedIO : IMessageBasedFormattedIO
    {
        /// <summary>
        /// This stub replaces only %s, %d and %g, with an optional 0 and precision, and sends any
        /// other % sequence as written. The VISA.NET formatted I/O also formats further conversions
        /// such as %f and %x.
        /// </summary>
        private static readonly Regex Specifier = new Regex(@"%0?(?:\.(\d+))?([sdg])");

        private readonly MessageBasedSession session;

        internal FormattedIO(MessageBasedSession session)
        {
            this.session = session;
        }

        public void Printf(string format, params object[] args)
        {
            int next = 0;
            session.Buffer(Specifier.Replace(format, match =>
            {
                object arg = args[next++];
                switch (match.Groups[2].Value)
                {
                    case "d":
                        return Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                    case "g":
                        return FormatG(Convert.ToDouble(arg, CultureInfo.InvariantCulture), match.Groups[1].Success ? int.Parse(match.Groups[1].Value) : 6);
                    default:
                        return Convert.ToString(arg, CultureInfo.InvariantCulture);
                }
            }));
        }

        public void PrintfAndFlush(string format, params object[] args)
        {
            Printf(format, args);
            session.Flush();
        }

        public void WriteLine(string data)
        {
            session.Buffer(data + "\n");
            session.Flush();
        }

        public string ReadLine()
        {
            StringBuilder line = new StringBuilder();
            for (char c = (char)session.ReadByte(); c != '\n'; c = (char)session.ReadByte())
            {
                line.Append(c);
            }

            return line.ToString().TrimEnd('\r');
        }

        public long ReadLineInt64()
        {
            return (long)ConvertTo(typeof(long), ReadLine());
        }

        public void Scanf<T>(string format, out T output)
        {
            List<object> values = Scan(format, 1);
            output = (T)ConvertTo(typeof(T), values[0]);
        }

        public void Scanf<T1, T2>(string format, out T1 output1, out T2 output2)
        {
            List<object> values = Scan(format, 2);
            output1 = (T1)ConvertTo(typeof(T1), values[0]);
            output2 = (T2)ConvertTo(typeof(T2), values[1]);
        }

        public void Scanf<T1, T2, T3>(string format, out T1 output1, out T2 output2, out T3 output3)
        {
            List<object> values = Scan(format, 3);
            output1 = (T1)ConvertTo(typeof(T1), values[0]);
            output2 = (T2)ConvertTo(typeof(T2), values[1]);
            output3 = (T3)ConvertTo(typeof(T3), values[2]);
        }

        public void Scanf<T1, T2, T3, T4>(string format, out T1 output1, out T2 output2, out T3 output3, out T4 output4)
        {
            List<object> values = Scan(format, 4);
            output1 = (T1)ConvertTo(typeof(T1), values[0]);
            output2 = (T2)ConvertTo(typeof(T2), values[1]);
            output3 = (T3)ConvertTo(typeof(T3), values[2]);
            output4 = (T4)ConvertTo(typeof(T4), values[3]);
        }

        public void Scanf<T1, T2, T3, T4, T5>(string format, out T1 output1, out T2 output2, out T3 output3, out T4 output4, out T5 output5)
        {
            List<object> values = Scan(format, 5);
            output1 = (T1)ConvertTo(typeof(T1), values[0]);
            output2 = (T2)ConvertTo(typeof(T2), values[1]);
            output3 = (T3)ConvertTo(typeof(T3), values[2]);
            output4 = (T4)ConvertTo(typeof(T4), values[3]);
            output5 = (T5)ConvertTo(typeof(T5), values[4]);
        }

        /// <summary>
        /// C's %g: the shorter of fixed and exponent notation for that many significant digits,
        /// without trailing zeros, so 2.5 gives "2.5" and 0.000001 gives "1e-06".
        /// </summary>
        private static string FormatG(double value, int precision)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return double.IsNaN(value) ? "nan" : value > 0 ? "inf" : "-inf";
            }

            precision = Math.Max(precision, 1);
            string scientific = value.ToString("E" + (precision - 1), CultureInfo.InvariantCulture);
            int exponent = value == 0 ? 0 : int.Parse(scientific.Substring(scientific.IndexOf('E') + 1), CultureInfo.InvariantCulture);
            if (exponent < -4 || exponent >= precision)
            {
                return TrimZeros(scientific.Substring(0, scientific.IndexOf('E'))) + (exponent < 0 ? "e-" : "e+") + Math.Abs(exponent).ToString("00", CultureInfo.InvariantCulture);
            }

            return TrimZeros(value.ToString("F" + (precision - 1 - exponent), CultureInfo.InvariantCulture));
        }

        private static string TrimZeros(string number)
        {
            return number.Contains('.') ? number.TrimEnd('0').TrimEnd('.') : number;
        }

        /// <summary>
        /// Reads the response as the format describes and returns the assigned fields as text
        /// (a string array for %,d).
        /// </summary>
        private List<object> Scan(string format, int count)
        {
            List<object> values = new List<object>();
            for (int i = 0; i < format.Length; i++)
            {
                if (format[i] != '%')
                {
                    if (session.ReadByte() != format[i])
                    {
                        throw new VisaException("The response does not match the format \"" + format + "\".");
                    }

                    continue;
                }

                bool discard = format[++i] == '*';
                i += discard ? 1 : 0;
                bool list = format[i] == ',';
                i += list ? 1 : 0;
                char conversion = format[i];
                object value;
                if (conversion == '[')
                {
                    int end = format.IndexOf(']', i + (format[i + 1] == '^' ? 3 : 2));
                    string set = format.Substring(i + 1, end - i - 1);
                    i = end;
                    value = ReadWhile(c => set.StartsWith('^') ? set.IndexOf(c, 1) < 0 : set.IndexOf(c) >= 0);
                }
                else if (conversion == 't')
                {
                    value = ReadWhile(c => c != (char)session.TerminationCharacter);
                    session.ReadByte();
                }
                else if (list)
                {
                    List<string> items = new List<string> { ReadField(conversion) };
                    while (session.PeekByte() == ',')
                    {
                        session.ReadByte();
                        items.Add(ReadField(conversion));
                    }

                    value = items.ToArray();
                }
                else
                {
                    value = ReadField(conversion);
                }

                if (!discard)
                {
                    values.Add(value);
                }
            }

            if (values.Count < count)
            {
                throw new VisaException("The format \"" + format + "\" assigns fewer than " + count + " values.");
            }

            return values;
        }

        /// <summary>
        /// This stub reads a field only for the d and f conversion letters and throws VisaException
        /// for any other letter. The library's Scanf accepts more conversions.
        /// </summary>
        private string ReadField(char conversion)
        {
            SkipBlanks();
            string field;
            switch (conversion)
            {
                case 'd':
                    field = ReadWhile(c => char.IsDigit(c) || c == '+' || c == '-');
                    break;
                case 'f':
                    field = ReadWhile(c => char.IsDigit(c) || "+-.eE".IndexOf(c) >= 0);
                    break;
                default:
                    throw new VisaException("Unsupported Scanf conversion %" + conversion + ".");
            }

            if (field.Length == 0)
            {
                throw new VisaException("Expected a %" + conversion + " field in the response.");
            }

            return field;
        }

        private void SkipBlanks()
        {
            ReadWhile(c => c == ' ' || c == '\t');
        }

        private string ReadWhile(Func<char, bool> accept)
        {
            StringBuilder text = new StringBuilder();
            while (accept((char)session.PeekByte()))
            {
                text.Append((char)session.ReadByte());
            }

            return text.ToString();
        }

        /// <summary>
        /// Converts a scanned field to the output type: numbers, text, bool (1/0, TRUE/FALSE), an
        /// enum by member name or number, and arrays from a %,d list.
        /// </summary>
        private static object ConvertTo(Type type, object field)
        {
            if (type.IsArray)
            {
                string[] items = field as string[] ?? new[] { (string)field };
                Array array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    array.SetValue(ConvertTo(type.GetElementType(), items[i]), i);
                }

                return array;
            }

            string text = ((string)field).Trim();
            try
            {
                if (type == typeof(string))
                {
                    return (string)field;
                }

                if (type == typeof(bool))
                {
                    switch (text.ToUpperInvariant())
                    {
                        case "1":
                        case "TRUE":
                            return true;
                        case "0":
                        case "FALSE":
                            return false;
                    }
                }
                else if (type.IsEnum)
                {
                    long number;
                    if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    {
                        return Enum.ToObject(type, number);
                    }

                    object member;
                    if (Enum.TryParse(type, text, true, out member))
                    {
                        return member;
                    }
                }
                else
                {
                    return Convert.ChangeType(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
            {
            }

            throw new VisaException("Cannot read \"" + text + "\" as " + type.Name + ".");
        }
    }
}
