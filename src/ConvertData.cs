/*
 * Static helpers that pack and unpack the byte layouts of a device protocol. They cover calendar
 * values as per-field bytes or as packed 16-bit date and time words, marshalled structs,
 * big-endian integers, BCD and nibble arrays, hex and decimal strings for card numbers, 0x10 byte
 * doubling, and the sum and CRC-16 checks over message bytes. Most conversions pass through hex
 * strings: GetHexStringForHexString normalizes text, HexStringToByteArray parses it,
 * ByteArrayToHexString formats it back, and the card-number and increment helpers build on those
 * three. No state is shared between calls, but several methods reverse or edit the caller's array
 * in place, as noted where it happens.
 */
namespace SOLRINIX.Bases
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Formatters.Binary;
  using System.Text;
  using System.Text.RegularExpressions;

  /// <summary>
  /// 将数据转化为不同进制的格式，以及从不同类型转化为指定的类型
  /// </summary>
  public class ConvertData
  {

    /// <summary>
    /// 转换为时间，注意只为后两位数和 2000 年相加
    /// </summary>
    /// <param name="datetime">指定时间格式[20]YY MM DD</param>
    /// <returns>返回转换好的格式</returns>
    public static DateTime ToDateTime(byte[] datetime)
    {
      // Each byte holds one field as a plain binary number from 0 to 99, printed as two decimal
      // digits. For example, bytes {24,3,15,13,45,30} build "2024-03-15 13:45:30" for
      // DateTime.Parse, and values above 99 give three-digit fields.
      string strYear = datetime[0].ToString("00");
      string strMonth = datetime[1].ToString("00");
      string strDay = datetime[2].ToString("00");
      string strHour = datetime[3].ToString("00");
      string strMin = datetime[4].ToString("00");
      string strSec = datetime[5].ToString("00");
      string strNow = string.Format("20{0}-{1}-{2} {3}:{4}:{5}", strYear, strMonth, strDay, strHour, strMin, strSec);
      return DateTime.Parse(strNow);
    }

    /// <summary>
    /// 转换为时间，跳过星期
    /// </summary>
    /// <returns></returns>
    public static DateTime ToDateTimeWithWeek(byte[] datetime)
    {
      // This has the same layout as ToDateTime(byte[]) except for a weekday byte at index 3, which
      // is skipped; it matches what ToDateTimeBytesWithWeek writes.
      string strYear = datetime[0].ToString("00");
      string strMonth = datetime[1].ToString("00");
      string strDay = datetime[2].ToString("00");
      string strHour = datetime[4].ToString("00");
      string strMin = datetime[5].ToString("00");
      string strSec = datetime[6].ToString("00");
      string strNow = string.Format("20{0}-{1}-{2} {3}:{4}:{5}", strYear, strMonth, strDay, strHour, strMin, strSec);
      return DateTime.Parse(strNow);
    }

    /// <summary>
    /// 转换为日期时间格式
    /// </summary>
    /// <param name="year"></param>
    /// <param name="month"></param>
    /// <param name="day"></param>
    /// <param name="hour"></param>
    /// <param name="min"></param>
    /// <param name="sec"></param>
    /// <returns></returns>
    public static DateTime ToDateTime(byte year, byte month, byte day, byte hour, byte min, byte sec)
    {
      // Builds the same "20YY-MM-DD hh:mm:ss" text from separate binary fields, so year 24 means
      // 2024.
      string strYear = year.ToString("00");
      string strMonth = month.ToString("00");
      string strDay = day.ToString("00");
      string strHour = hour.ToString("00");
      string strMin = min.ToString("00");
      string strSec = sec.ToString("00");
      string strNow = string.Format("20{0}-{1}-{2} {3}:{4}:{5}", strYear, strMonth, strDay, strHour, strMin, strSec);
      return DateTime.Parse(strNow);
    }

    /// <summary>
    /// 转换日期格式为 DateTime
    /// </summary>
    /// <param name="datatime"></param>
    /// <param name="start"></param>
    /// <returns></returns>
    public static DateTime ToDateTime(byte[] datatime, int start)
    {
      // Reads two little-endian 16-bit words at start. In the date word, bits 15-9 are years after
      // 2000, bits 8-5 the month and bits 4-0 the day; in the time word, bits 15-11 are the hour,
      // bits 10-5 the minute and bits 4-0 the seconds halved. Bytes 6F 30 AF 6D give date 0x306F
      // and time 0x6DAF, which is 2024-03-15 13:45:30. An out-of-range field makes the DateTime
      // constructor throw.
      DateTime dt = new DateTime(
          (datatime[start + 1] >> 1) + 2000,
          ((datatime[start + 1] & 0x01) << 3) + (datatime[start] >> 5),
          datatime[start] & 0x1f,
          datatime[start + 3] >> 3,
          ((datatime[start + 3] & 0x7) << 3) + (datatime[start + 2] >> 5), (datatime[start + 2] & 0x1f) * 2);
      return dt;
    }

    public static DateTime ToDateTime(byte[] shortDate, byte[] shortTime)
    {
      try
      {
        // Uses the same packed layout as ToDateTime(byte[], int), with the date word and the time
        // word in separate two-byte arrays.
        DateTime dt = new DateTime(
        (shortDate[1] >> 1) + 2000,
        ((shortDate[1] & 0x01) << 3) + (shortDate[0] >> 5),
        shortDate[0] & 0x1f,
        shortTime[1] >> 3,
        ((shortTime[1] & 0x7) << 3) + (shortTime[0] >> 5), (shortTime[0] & 0x1f) * 2);
        return dt;
      }
      catch
      {
        // Any out-of-range field (for example month 0 or day 0) returns DateTime.MinValue instead
        // of throwing, so callers can tell bad input from a real record.
        return DateTime.MinValue;
      }
    }

    public static DateTime ToDate(byte[] shortDate)
    {
      // Decodes only the packed date word; the time part is set to 00:00:01.
      DateTime dt = new DateTime(
      (shortDate[1] >> 1) + 2000,
      ((shortDate[1] & 0x01) << 3) + (shortDate[0] >> 5),
      shortDate[0] & 0x1f, 0, 0, 1);
      return dt;
    }

    public static DateTime ToTime(byte[] shortTime)
    {
      // Decodes only the packed time word onto 0001-01-01; seconds always come back even because
      // the format stores them halved.
      DateTime dt = new DateTime(1, 1, 1, shortTime[1] >> 3, ((shortTime[1] & 0x7) << 3) + (shortTime[0] >> 5), (shortTime[0] & 0x1f) * 2);
      return dt;
    }

    /// <summary>
    /// 转换日期格式为数组，带星期
    /// </summary>
    /// <param name="datetime">预设格式 [20]YY MM DD nn hh mm ss 20 07 02 12 08 59 30</param>
    /// <returns></returns>
    public static byte[] ToDateTimeBytesWithWeek(DateTime datetime)
    {
      List<byte> result = new List<byte>();
      // Year % 200 stores the year as a plain binary count, so 2024 becomes 24, which
      // ToDateTime(byte[]) reads back as 2024. All fields are binary, not BCD.
      result.Add((byte)(datetime.Year % 200));
      result.Add((byte)(datetime.Month));
      result.Add((byte)(datetime.Day));
      // The DayOfWeek cast gives 0 for Sunday through 6 for Saturday.
      result.Add((byte)(datetime.DayOfWeek));
      result.Add((byte)(datetime.Hour));
      result.Add((byte)(datetime.Minute));
      result.Add((byte)(datetime.Second));
      return result.ToArray();
    }

    /// <summary>
    /// 转换日期格式为数组，不带星期
    /// </summary>
    /// <param name="datetime">预设格式 [20]YY MM DD hh mm ss 20 07 02 08 59 30</param>
    /// <returns></returns>
    public static byte[] ToDateTimeBytes(DateTime datetime)
    {
      List<byte> result = new List<byte>();
      result.Add((byte)(datetime.Year % 200));
      result.Add((byte)(datetime.Month));
      result.Add((byte)(datetime.Day));
      result.Add((byte)(datetime.Hour));
      result.Add((byte)(datetime.Minute));
      result.Add((byte)(datetime.Second));
      return result.ToArray();
    }

    public static byte[] ToShortDateBytes(DateTime datetime)
    {
      byte[] datetimebyte = new byte[2];
      // Packs the layout that ToDateTime(byte[], int) reads: 2024-03-15 becomes (24<<9)|(3<<5)|15
      // = 0x306F, stored low byte first as [0x6F, 0x30].
      int time = ((datetime.Year - 2000) << 9) | (datetime.Month << 5) | datetime.Day;
      datetimebyte[0] = (byte)(time);
      datetimebyte[1] = (byte)(time >> 8);
      return datetimebyte;
    }

    public static byte[] ToShortTimeBytes(DateTime datetime)
    {
      byte[] datetimebyte = new byte[2];
      // Seconds are halved to fit five bits, so 13:45:31 and 13:45:30 both pack to 0x6DAF, stored
      // as [0xAF, 0x6D].
      int time = (datetime.Hour << 11) | (datetime.Minute << 5) | (datetime.Second / 2);
      datetimebyte[0] = (byte)(time);
      datetimebyte[1] = (byte)(time >> 8);
      return datetimebyte;
    }

    public static byte[] ToShortDateTimeBytes(DateTime datetime)
    {
      // Writes the date word, then the time word: four bytes in the order ToDateTime(byte[], int)
      // expects at start.
      List<byte> result = new List<byte>();
      result.AddRange(ToShortDateBytes(datetime));
      result.AddRange(ToShortTimeBytes(datetime));
      return result.ToArray();
    }

    #region 结构体和字节数组转换方法

    public static T BytesToStruct<T>(byte[] body)
    {
      object buf = null;
      // Marshal.SizeOf sets how many bytes are copied, so body must hold at least that many bytes
      // in T's marshalled layout; any extra bytes are ignored. The unmanaged buffer is freed in
      // finally even when the copy or conversion throws.
      int pSize = Marshal.SizeOf(typeof(T));
      IntPtr intptrAddress = Marshal.AllocHGlobal(pSize);
      try
      {
        Marshal.Copy(body, 0, intptrAddress, pSize);
        buf = Marshal.PtrToStructure(intptrAddress, typeof(T));
      }
      finally
      {
        Marshal.FreeHGlobal(intptrAddress);
      }

      return (T)buf;
    }

    public static byte[] StructToBytes<T>(T packet)
    {
      // Does the reverse of BytesToStruct: it marshals packet into a temporary unmanaged block of
      // T's marshalled size, copies that block into a new managed array and frees it in finally.
      int dataLen = Marshal.SizeOf(typeof(T));
      byte[] msg = new byte[dataLen];
      IntPtr intptrAddress = Marshal.AllocHGlobal(dataLen);
      try
      {
        Marshal.StructureToPtr(packet, intptrAddress, true);
        Marshal.Copy(intptrAddress, msg, 0, dataLen);
      }
      finally
      {
        Marshal.FreeHGlobal(intptrAddress);
      }

      return msg;
    }

    #endregion

    #region 字符串和字节数组转换方法

    public static int ByteTOint32(byte[] D)
    {
      // Array.Reverse works in place, so the caller's array is left reversed. On a little-endian
      // machine this reads D as big-endian, so {0,0,1,2} gives 258.
      Array.Reverse(D);
      return BitConverter.ToInt32(D, 0);
    }

    public static long ByteTOint64(byte[] D)
    {
      // Works like ByteTOint32 for eight bytes and also leaves the caller's array reversed.
      Array.Reverse(D);
      return BitConverter.ToInt64(D, 0);
    }

    public static byte[] intTobyte(Int32 i)
    {
      // On a little-endian machine this produces big-endian bytes, so 258 becomes {0,0,1,2}, which
      // ByteTOint32 turns back into 258.
      byte[] X = BitConverter.GetBytes(i);
      Array.Reverse(X);
      return X;
    }

    public static byte[] Int64Tobyte(Int64 i)
    {
      byte[] X = BitConverter.GetBytes(i);
      Array.Reverse(X);
      return X;
    }

    protected static byte[] InsertOX10CHAR(byte[] lSendBuf)
    {
      // Every 0x10 byte is written twice, so {0x02,0x10,0x03} becomes {0x02,0x10,0x10,0x03}.
      List<byte> result = new List<byte>();
      for (int i = 0; i < lSendBuf.Length; i++)
      {
        result.Add(lSendBuf[i]);
        if (lSendBuf[i] == 0x10)
          result.Add(lSendBuf[i]);
      }

      return result.ToArray();
    }

    /// <summary>
    /// 删除转义的字节
    /// </summary>
    /// <param name="recoures">要删除转义的数组</param>
    /// <returns></returns>
    protected static byte[] DeleteOX10CHAR(byte[] recoures)
    {
      // Undoes InsertOX10CHAR by keeping one byte of each 0x10 0x10 pair. The result keeps the
      // input's length, so each collapsed pair leaves a zero byte at the tail:
      // {0x02,0x10,0x10,0x03} gives {0x02,0x10,0x03,0x00}.
      byte[] lSendBuf = new byte[recoures.Length];
      for (int i = 0, j = 0; i < recoures.Length; i++, j++)
      {
        if (recoures[i] == 0x10 && recoures[i + 1] == 0x10)
        {
          lSendBuf[j] = 0x10;
          i++;
        }
        else
        {
          lSendBuf[j] = recoures[i];
        }
      }

      return lSendBuf;
    }

    /// <summary>
    /// 整型转BCD码
    /// </summary>
    /// <param name="sum"></param>
    /// <returns></returns>
    public static byte IntToBCD(int sum)
    {
      // Packs 0-99 as two decimal digits in the two nibbles, so 45 becomes 0x40 + 5 = 0x45.
      byte h = (byte)((byte)(sum / 10) << 4);
      byte l = (byte)(sum % 10);
      byte ans = (byte)(h + l);
      return ans;
    }

    /// <summary>
    /// BCD码转换为整型
    /// </summary>
    /// <param name="sum">转换的字节</param>
    /// <returns>返回 0 - 99</returns>
    public static int BCDToInt(byte sum)
    {
      // 0x45 becomes 4*10 + 5 = 45. Nibbles above 9 are not rejected, so 0x1A gives 1*10 + 10 =
      // 20.
      int m = (sum >> 4) * 10 + (sum & 0x0F);
      return m;
    }

    public static string BCDtoSTRING(byte[] j)
    {
      string strResult = string.Empty;
      // Reverses the caller's array in place and then reads it, so {0x12,0x34} gives "3412" and
      // the array stays reversed afterwards.
      Array.Reverse(j);

      for (int i = 0; i < j.Length; i++)
      {
        strResult += BCDtoSTRING(j[i]);
      }

      return strResult;
    }

    /// <summary>
    /// 转换BCD码为字符串
    /// </summary>
    /// <param name="m">转换的字节</param>
    /// <returns></returns>
    public static string BCDtoSTRING(byte m)
    {
      // Prints the high nibble, then the low nibble, each in decimal. So 0x25 gives "25", but 0x1A
      // gives "110" because a nibble of 10 prints as two digits.
      return (m >> 4).ToString() + ((byte)(m << 4) >> 4);
    }

    /// <summary>
    /// 每字节的高四位拆分为低四位，即由一个字节（8位）拆分为两个字节（8位）
    /// </summary>
    /// <param name="Des">转换的字节数组</param>
    /// <returns></returns>
    public static byte[] BianyTOHex(byte[] Des)
    {
      int j = 0;
      // Each byte becomes its low nibble followed by its high nibble, so 0xAB gives {0x0B, 0x0A}.
      byte[] result = new byte[Des.Length * 2];
      for (int i = 0; i < Des.Length; i++)
      {
        byte a = (byte)((byte)(Des[i] << 4) >> 4);
        byte b = (byte)(Des[i] >> 4);
        result[j++] = a;
        result[j++] = b;
      }

      return result;
    }

    /// <summary>
    /// 两个字节合并成一个字节 每四位合并
    /// </summary>
    /// <param name="Des">转换的字节数组</param>
    /// <returns></returns>
    public static byte[] HextoBiany(byte[] Des)
    {
      int j = 0;
      // An odd-length input drops its last element. Pairs are read high nibble first, since C#
      // evaluates the two j++ left to right. That is the reverse of BianyTOHex, so {0x0B,0x0A}
      // becomes 0xBA.
      byte[] result = new byte[Des.Length / 2];
      for (int i = 0; i < result.Length; i++)
      {
        result[i] = (byte)((Des[j++] << 4) | Des[j++]);
      }

      return result;
    }

    public static string BCDtoSTRING_A(byte[] j)
    {

      string strResult = "";
      // Reverses the caller's array in place, then prepends each byte's digits, which restores the
      // original order in the string. {0x12,0x34} gives "1234", while the caller's array is left
      // as {0x34,0x12}.
      Array.Reverse(j);
      foreach (byte i in j)
      {
        strResult = BCDtoSTRING(i) + strResult;
      }

      return strResult;
    }

    /// <summary>
    /// 字符串转换为Unicode字符串
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static string String2Unicode(string source)
    {
      byte[] bytes = Encoding.Unicode.GetBytes(source);
      StringBuilder stringBuilder = new StringBuilder();
      for (int i = 0; i < bytes.Length; i += 2)
      {
        stringBuilder.AppendFormat("\\u{0}{1}", bytes[i + 1].ToString("x").PadLeft(2, '0'), bytes[i].ToString("x").PadLeft(2, '0'));
      }

      return stringBuilder.ToString();
    }

    public static string Unicode2String(string source)
    {
      return new Regex(@"\\u([0-9A-F]{4})", RegexOptions.IgnoreCase | RegexOptions.Compiled)
          .Replace(source, x => string.Empty + Convert.ToChar(Convert.ToUInt16(x.Result("$1"), 16)));
    }

    /// <summary>
    /// 将字节数组转换为一个长整型
    /// </summary>
    /// <param name="bytArray"></param>
    /// <param name="start"></param>
    /// <param name="isWigeand34"></param>
    /// <returns></returns>
    public static long ByteArrayToDecLong(byte[] bytArray, int start, bool isWigeand34)
    {
      // Reads a big-endian number at start: four bytes when isWigeand34 is true, three otherwise.
      // For example, {0x01,0x02,0x03} with false gives 0x010203 = 66051.
      long result = 0;
      if (isWigeand34)
      {
        result = (long)bytArray[start] << 24;
        result += (long)bytArray[start + 1] << 16;
        result += (long)bytArray[start + 2] << 8;
        result += bytArray[start + 3];
      }
      else
      {
        result = (long)bytArray[start] << 16;
        result += (long)bytArray[start + 1] << 8;
        result += bytArray[start + 2];
      }

      return result;
    }

    /// <summary>
    /// 将字节数组转换为一个长整型韦根码
    /// </summary>
    /// <param name="bytArray"></param>
    /// <param name="start"></param>
    /// <param name="isWigeand34"></param>
    /// <returns></returns>
    public static long ByteArrayToWGLong(byte[] bytArray, int start, bool isWigeand34)
    {
      // Treats the bytes as a leading byte plus a 16-bit value and joins them in decimal as
      // lead*100000 + value, so {0x05,0x01,0x02} with false gives 500000 + 258 = 500258. With
      // isWigeand34 true, the byte at start is skipped and start+1..start+3 are used.
      long result = 0;
      if (isWigeand34)
      {
        result = bytArray[start + 1] * 100000;
        result += (long)bytArray[start + 2] << 8;
        result += bytArray[start + 3];
      }
      else
      {
        result = bytArray[start] * 100000;
        result += (long)bytArray[start + 1] << 8;
        result += bytArray[start + 2];
      }

      return result;
    }

    /// <summary>
    /// 长整型转换为四位字节
    /// </summary>
    /// <param name="decLng"></param>
    /// <param name="isWigeand34"></param>
    /// <returns></returns>
    public static byte[] DecLongToByteArray(long decLng, bool isWigeand34)
    {
      // Writes big-endian bytes, the reverse of ByteArrayToDecLong. In the three-byte case the
      // last slot is zero and bits above 24 are dropped, so 0x01020304 with false gives
      // {0x02,0x03,0x04,0x00}.
      byte[] result = new byte[4];
      if (isWigeand34)
      {
        result[0] = (byte)(decLng >> 24);
        result[1] = (byte)(decLng >> 16);
        result[2] = (byte)(decLng >> 8);
        result[3] = (byte)decLng;
      }
      else
      {
        result[0] = (byte)(decLng >> 16);
        result[1] = (byte)(decLng >> 8);
        result[2] = (byte)decLng;
        result[3] = 0;
      }

      return result;
    }

    public static long HexStringToDecLong(string hexStr, bool isWigeand34)
    {
      // Left-pads with zeros to eight or six digits, so short input still fills the byte count
      // ByteArrayToDecLong reads: "1A2B" with false becomes "001A2B", which gives 6699. Longer
      // strings are not trimmed.
      string str = hexStr.PadLeft(isWigeand34 ? 8 : 6, '0');
      byte[] ArrByte = HexStringToByteArray(str);
      return ByteArrayToDecLong(ArrByte, 0, isWigeand34);
    }

    public static long HexStringToDecLong(string hexStr, int start, bool isWigeand34)
    {
      string str = hexStr.PadLeft(isWigeand34 ? 8 : 6, '0');

      byte[] ArrByte = HexStringToByteArray(str);
      // Falls back to offset 0 when the parsed bytes cannot supply four (or three) bytes from
      // start.
      if (ArrByte.Length >= start + (isWigeand34 ? 4 : 3))
        return ByteArrayToDecLong(ArrByte, start, isWigeand34);
      else
        return ByteArrayToDecLong(ArrByte, 0, isWigeand34);
    }

    public static long HexStringToWGLong(string hexStr, int start, bool isWigeand34)
    {
      // Uses the same padding and offset fallback as HexStringToDecLong, but decodes with
      // ByteArrayToWGLong.
      string str = hexStr.PadLeft(isWigeand34 ? 8 : 6, '0');

      byte[] ArrByte = HexStringToByteArray(str);
      if (ArrByte.Length >= start + (isWigeand34 ? 4 : 3))
        return ByteArrayToWGLong(ArrByte, start, isWigeand34);
      else
        return ByteArrayToWGLong(ArrByte, 0, isWigeand34);
    }

    public static long DecStringToDecLong(string decStr, bool isWigeand34)
    {
      long decLong = 0;

      try
      {
        // Anything Convert.ToUInt32 rejects becomes 0, such as text, a negative number or a value
        // above uint.MaxValue; a null string also gives 0.
        decLong = Convert.ToUInt32(decStr);
      }
      catch
      {
        decLong = 0;
      }

      if (isWigeand34)
      {
        if (decLong > uint.MaxValue)
          decLong = uint.MaxValue;
      }
      else
      {
        // Three-byte numbers are clamped to 16777215 (0xFFFFFF), the largest value three bytes can
        // hold.
        if (decLong > 16777215)
          decLong = 16777215;
      }

      return decLong;
    }

    public static string DecLongToHexString(long decLng, bool isWigeand34)
    {
      byte[] result = new byte[4];
      string str = "";
      // Always formats four big-endian bytes as eight hex digits, and keeps only the last six when
      // isWigeand34 is false: 66051 gives "00010203", then "010203".
      result[0] = (byte)(decLng >> 24);
      result[1] = (byte)(decLng >> 16);
      result[2] = (byte)(decLng >> 8);
      result[3] = (byte)decLng;

      str = Convert.ToString(result[0], 16).PadLeft(2, '0');
      str += Convert.ToString(result[1], 16).PadLeft(2, '0');
      str += Convert.ToString(result[2], 16).PadLeft(2, '0');
      str += Convert.ToString(result[3], 16).PadLeft(2, '0');

      if (isWigeand34)
      {
        return str.ToUpper();
      }
      else
      {
        return str.ToUpper().Substring(2, 6);
      }
    }

    /// <summary>
    /// 把整型数字转换成为字符串形式
    /// </summary>
    /// <param name="decLng"></param>
    /// <returns></returns>
    public static string DecLongToDecString(long decLng)
    {
      return decLng.ToString();
    }

    /// <summary>
    /// 获得指定16进制字符串的格式。如：11 22 0A转换为11220A
    /// </summary>
    /// <param name="hexStr"></param>
    /// <returns></returns>
    public static string GetHexStringForHexString(string hexStr)
    {
      // Strips spaces and dashes, converts to upper case and left-pads an odd length with one
      // zero, so "1 2-3" gives "0123".
      string result = hexStr.Replace(" ", "").ToUpper();
      result = result.Replace("-", "").ToUpper();
      if ((result.Length % 2) == 1)
      {
        result = "0" + result;
      }

      return result;
    }

    public static byte[] PlusByteArray(byte[] bytArray, int lastIndex)
    {
      int byteValue = 0;
      List<byte> bytResult = new List<byte>();
      // Works on a copy, so the caller's array is not changed.
      bytResult.AddRange(bytArray);

      // Adds one to the big-endian number in the first lastIndex bytes, carrying leftwards; bytes
      // from lastIndex on are untouched. {0x01,0xFF} gives {0x02,0x00}, while {0xFF,0xFF} carries
      // out of index 0, so a 1 is inserted and the result grows to {0x01,0x00,0x00}.
      for (int index = lastIndex - 1; index >= 0; index--)
      {
        byteValue = bytResult[index];
        if ((byteValue + 1) == 256)
        {
          bytResult[index] = 0;
          if (index == 0)
          {
            bytResult.Insert(0, 1);
            break;
          }
        }
        else
        {
          bytResult[index]++;
          break;
        }
      }

      return bytResult.ToArray();
    }

    public static string PlusHexString(string hexStr, int lastIndex)
    {
      // The result uses ByteArrayToHexString's spaced form, so "01FF" with lastIndex 2 gives "02
      // 00 ".
      return ByteArrayToHexString(PlusByteArray(HexStringToByteArray(GetHexStringForHexString(hexStr)), lastIndex));
    }

    public static byte[] MinusByteArray(byte[] bytArray, int lastIndex)
    {
      int byteValue = 0;

      // Subtracts one in place on the caller's array, borrowing leftwards: {0x01,0x00} gives
      // {0x00,0xFF}. All zeros wrap to all 0xFF without changing the length.
      for (int index = lastIndex - 1; index >= 0; index--)
      {
        byteValue = bytArray[index];
        if (byteValue == 0)
        {
          bytArray[index] = 255;
        }
        else
        {
          bytArray[index]--;
          break;
        }
      }

      return bytArray;
    }

    public static string MinusHexString(string hexStr, int lastIndex)
    {
      return ByteArrayToHexString(MinusByteArray(HexStringToByteArray(GetHexStringForHexString(hexStr)), lastIndex));
    }

    /// <summary>
    /// 将字节数组转换成为10进制整数
    /// </summary>
    /// <param name="bytArray"></param>
    /// <param name="index"></param>
    /// <param name="length"></param>
    /// <returns></returns>
    public static long GetDecLongForByteArray(byte[] bytArray, int index, int length)
    {
      long result = 0;
      int n = 0;
      // At most four bytes are combined, so the result fits in 32 bits.
      if (length > 4)
      {
        length = 4;
      }

      // Reads big-endian from index, stopping at the array's end when length reaches past it; an
      // index at or beyond the end returns 0. For example, {0x12,0x34,0x56} from index 1 with
      // length 4 gives 0x3456 = 13398.
      if (bytArray.Length > index)
      {
        if (bytArray.Length <= (index + length))
        {
          for (int i = bytArray.Length - 1; i >= index; i--)
          {
            result += ((long)bytArray[i] << (8 * (n++)));
          }
        }
        else
        {
          for (int i = index + length - 1; i >= index; i--)
          {
            result += ((long)bytArray[i] << (8 * (n++)));
          }
        }

        return result;
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// 将16进制字符串转换成为10进制整数
    /// </summary>
    /// <param name="hexStr">需要转换的16进制字符串</param>
    /// <returns></returns>
    public static long GetDecLongForHexString(string hexStr)
    {
      // Only the first four bytes of the normalized hex are used, so "123456789A" gives
      // 0x12345678.
      return GetDecLongForByteArray(HexStringToByteArray(GetHexStringForHexString(hexStr)), 0, 4);
    }

    public static string ByteArrayToHexString(byte[] bytArray)
    {
      StringBuilder sb = new StringBuilder(bytArray.Length * 3);
      foreach (byte byt in bytArray)
      {
        try
        {
          // Each byte is written as two digits plus a space, including after the last, so
          // {0x0A,0xFF} gives "0A FF ".
          sb.Append(Convert.ToString(byt, 16).PadLeft(2, '0') + " ");
        }
        catch
        {
        }
      }

      return sb.ToString().ToUpper();
    }

    public static string ByteArrayToHexString(char[] bytArray)
    {
      StringBuilder sb = new StringBuilder(bytArray.Length * 3);
      foreach (char byt in bytArray)
      {
        // Only the low eight bits of each char are kept, and no separator is written.
        byte bytarray = (byte)byt;
        try
        {
          sb.Append(Convert.ToString(bytarray, 16).PadLeft(2, '0'));
        }
        catch
        {
        }
      }

      return sb.ToString().ToUpper();
    }

    public static string ByteArrayToHexString(byte[] bytArray, int start, int length)
    {
      StringBuilder sb = new StringBuilder(bytArray.Length * 3);
      // No separator is written. Indexes outside the array are skipped because the exception is
      // swallowed, so the string can be shorter than 2*length digits.
      for (int i = start; i < length + start; i++)
      {
        try
        {
          sb.Append(Convert.ToString(bytArray[i], 16).PadLeft(2, '0'));
        }
        catch
        {
        }
      }

      return sb.ToString().ToUpper();
    }

    public static byte[] HexStringToByteArray(string hexStr)
    {
      hexStr = hexStr.Replace(" ", "");

      // RegexBase.IsHex decides whether the input is valid; rejected input yields a one-byte array
      // holding 0 instead of an exception.
      if (!RegexBase.IsHex(hexStr))
        return new byte[1];

      // The array has Length/2 slots. If an odd-length string passes the check, Substring throws
      // on the final lone digit, the catch skips it and that digit is lost.
      byte[] bytArray = new byte[hexStr.Length / 2];
      for (int i = 0; i < hexStr.Length; i += 2)
      {
        try
        {
          bytArray[i / 2] = Convert.ToByte(hexStr.Substring(i, 2), 16);
        }
        catch
        {
        }
      }

      return bytArray;
    }

    public static byte[] ChnStringToByteArray(string chnStr)
    {
      BinaryFormatter formatter = new BinaryFormatter();
      byte[] aa;
      MemoryStream memStream = new MemoryStream();
      // Produces a BinaryFormatter stream for the string rather than its encoded text;
      // ByteArrayToChnString(byte[]) reads it back.
      formatter.Serialize(memStream, chnStr);
      memStream.Seek(0, SeekOrigin.Begin);
      aa = memStream.ToArray();
      memStream.Close();
      return aa;
    }

    public static string ByteArrayToChnString(byte[] bytArray)
    {
      BinaryFormatter formatter = new BinaryFormatter();
      // StringOnlyBinder throws for every type the formatter asks it to resolve, and the
      // deserialized result is then cast to string.
      formatter.Binder = new StringOnlyBinder();
      MemoryStream memStream = new MemoryStream();
      memStream.Write(bytArray, 0, bytArray.Length);
      memStream.Seek(0, SeekOrigin.Begin);
      string b = (string)formatter.Deserialize(memStream);
      memStream.Close();
      return b;
    }

    public static string ByteArrayToChnString(byte[] iData, int iStart, int iSize)
    {
      // Decodes GB2312 text; when iStart + iSize runs past the array, it decodes up to the array's
      // end instead.
      if (iData.Length >= iStart + iSize)
        return Encoding.GetEncoding("gb2312").GetString(iData, iStart, iSize);
      else
        return Encoding.GetEncoding("gb2312").GetString(iData, iStart, iData.Length - iStart);
    }

    /// <summary>
    /// 反序列化时只允许字符串，拒绝其他任何类型
    /// </summary>
    private sealed class StringOnlyBinder : SerializationBinder
    {
      public override Type BindToType(string assemblyName, string typeName)
      {
        // Every type lookup fails, whatever assembly or type name is passed.
        throw new SerializationException("不允许反序列化类型：" + typeName);
      }
    }
    #endregion

    #region 字节数组操作函数

    public static byte[] GetData(List<byte> bytArray, int start, int length)
    {
      // An out-of-range index ends the copy through the swallowed exception, so the rest of the
      // result stays zero. For example, start 2 and length 3 on a four-byte source copies two
      // bytes and leaves the third zero.
      byte[] sendByte = new byte[length];
      try
      {
        for (int i = 0; i < sendByte.Length; i++)
        {
          sendByte[i] = bytArray[start + i];
        }
      }
      catch
      {
      }

      return sendByte;
    }

    public static byte[] GetData(byte[] bytArray, int start, int length)
    {
      // Gives the same zero-filled partial copy as the List overload.
      byte[] sendByte = new byte[length];
      try
      {
        for (int i = 0; i < sendByte.Length; i++)
        {
          sendByte[i] = bytArray[start + i];
        }
      }
      catch
      {
      }

      return sendByte;
    }

    public static string GetNoForData(int type, byte[] idata, int start, int size)
    {
      string data_Str = "";
      switch (type)
      {
        case (int)Lat.IDType.IDCard:
          // Nine bytes give 18 hex digits. Any A digit is turned into X before RegexBase.IsIdCard
          // checks the text, the reverse of what SetDataToNo does; text that fails the check
          // returns null.
          data_Str = ConvertData.ByteArrayToHexString(idata, start, 9).ToUpper();
          data_Str = data_Str.Replace("A", "X");
          if (RegexBase.IsIdCard(data_Str))
            return data_Str;
          else
            return null;
        case (int)Lat.IDType.CardID:
          data_Str = ConvertData.ByteArrayToHexString(idata, start, size).ToUpper();
          // Every B digit is dropped, removing the filler SetDataToNo adds, so bytes 0x12 0x34
          // 0x5B 0xBB … give "12345".
          data_Str = data_Str.Replace("B", "");
          if (RegexBase.IsNumber(data_Str))
            return data_Str;
          else
            return null;
        case (int)Lat.IDType.HexNineByte:
          // Reads four big-endian bytes at start and returns them as decimal text.
          data_Str = ConvertData.ByteArrayToDecLong(idata, start, true).ToString();
          if (RegexBase.IsDec(data_Str))
            return data_Str;
          else
            return null;
        default:
          // Any other type reads eight bytes as GB2312 text checked by RegexBase.IsCarNo.
          data_Str = ConvertData.ByteArrayToChnString(idata, start, 8);
          if (RegexBase.IsCarNo(data_Str))
            return data_Str;
          else
            return null;
      }
    }

    public static byte[] SetDataToNo(int type, string no)
    {
      string str = no;
      // Only the default branch fills this 12-byte buffer; the other branches return arrays of
      // their own.
      byte[] bytArray = new byte[12];
      switch (type)
      {
        case (int)Lat.IDType.IDCard:
          if (RegexBase.IsIdCard(str))
          {
            // X becomes the digit A and the text is right-padded with B to 24 digits, which is 12
            // bytes, so an 18-character number ends in three 0xBB bytes.
            str = str.ToUpper().Replace("X", "A");
            str = str.PadRight(24, 'B');
            bytArray = HexStringToByteArray(str);
            return bytArray;
          }
          else
          {
            return null;
          }

        case (int)Lat.IDType.CardID:
          if (RegexBase.IsNumber(str))
          {
            // Digits are packed two per byte as hex nibbles and padded with B, so "12345" gives 12
            // 34 5B BB BB … up to 12 bytes.
            str = str.PadRight(24, 'B');
            bytArray = HexStringToByteArray(str);
            return bytArray;
          }
          else
          {
            return null;
          }
        case (int)Lat.IDType.HexNineByte:
          if (RegexBase.IsDec(str))
          {
            long longNO = Convert.ToInt64(str);
            // Returns four big-endian bytes, not twelve.
            bytArray = DecLongToByteArray(longNO, true);
            return bytArray;
          }
          else
          {
            return null;
          }
        default:
          if (RegexBase.IsCarNo(str))
          {
            // The GB2312 bytes are copied to the front of the zeroed 12-byte buffer, and the
            // unused tail stays zero.
            byte[] btNO = Encoding.GetEncoding("gb2312").GetBytes(str);
            for (int i = 0; i < btNO.Length; i++)
            {
              bytArray[i] = btNO[i];
            }

            return bytArray;
          }
          else
          {
            return null;
          }
      }
    }

    #endregion

    #region 检验和

    /// <summary>
    /// 纵向校验方式
    /// MODBUS协议 校验最后两个字符
    /// </summary>
    /// <param name="buffer"> 要传入的 buffer </param>
    /// <param name="start"> 开始位置 </param>
    /// <param name="size"> 程序大小 </param>
    /// <returns> 返回XOR 的值  </returns>
    public static int XOR(byte[] buffer, int start, int size)
    {
      // Adds the bytes modulo 256 and returns the value that brings the total to zero. Bytes 0x01
      // 0x02 sum to 3 and give 253 (0xFD), and a total of 0 gives 0.
      int checkSum = 0;
      for (int i = start; i < start + size; i++)
      {
        checkSum += buffer[i];

        if (checkSum >= 256)
          checkSum -= 256;
      }

      return (checkSum == 0) ? 0 : 256 - checkSum;
    }

    public static int XOR(List<byte> buffer, int start, int size)
    {
      // Computes the same modulo-256 complement over a range of a list.
      int checkSum = 0;
      for (int i = start; i < size + start; i++)
      {
        checkSum += buffer[i];
        if (checkSum >= 256)
          checkSum -= 256;
      }

      return (checkSum == 0) ? 0 : 256 - checkSum;
    }

    public static bool XOR(List<byte> buffer, int size)
    {
      try
      {
        // Treats the last of the first size bytes as the checksum of the bytes before it, so
        // {0x01,0x02,0xFD} is valid. Any exception, for example when size is beyond the list,
        // gives false.
        byte[] bytes = new byte[size];
        for (int i = 0; i < bytes.Length; i++)
        {
          bytes[i] = buffer[i];
        }

        int checkSum = XOR(bytes, 0, bytes.Length - 1);
        if (checkSum == bytes[bytes.Length - 1])
          return true;
      }
      catch
      {
      }

      return false;
    }

    /// <summary>
    /// CRC 校验方式 使用16位的 CRC。用2个 8 位字节对 CRC 寄存器预置为 'FFFF'。
    /// 各个连续的8位字节会分别和寄存器当前值相异或。校验后的结果是一个16位的CRC
    /// </summary>
    /// <param name="buffer">要传入的 Byte 数组</param>
    /// <returns></returns>
    public static int CRC(byte[] buffer)
    {
      // Computes CRC-16 with the register preset to 0xFFFF and the reflected polynomial 0xA001, as
      // Modbus uses. Joining CRCHigh with buffer[i] ^ CRCLow has the same effect as XOR-ing the
      // byte into the register's low half.
      byte CRCHigh = 0xFF, CRCLow = 0xFF;
      ushort uResult = 0;

      for (int i = 0; i < buffer.Length; i++)
      {
        uResult = (ushort)((CRCHigh << 8) | (buffer[i] ^ CRCLow));

        for (int j = 0; j < 8; j++)
        {
          if (uResult % 2 == 1)
          {
            uResult >>= 1;

            uResult ^= 0xA001;
          }
          else
              uResult >>= 1;
        }

        CRCHigh = (byte)(uResult >> 8);
        CRCLow = (byte)(uResult);
      }

      // Swaps the two bytes, so the result's high byte is the CRC's low byte, and writing the
      // result high byte first gives the low-byte-first order Modbus sends. An empty buffer skips
      // the loop and returns 0, not 0xFFFF.
      uResult = (ushort)((uResult << 8) | (uResult >> 8));

      return uResult;
    }

    /// <summary>
    /// Computes the same CRC over buffer[start..start+size).
    /// </summary>
    public static int CRC(byte[] buffer, int start, int size)
    {
      byte CRCHigh = 0xFF, CRCLow = 0xFF;
      ushort uResult = 0;

      for (int i = start; i < start + size; i++)
      {
        uResult = (ushort)((CRCHigh << 8) | (buffer[i] ^ CRCLow));
        for (int j = 0; j < 8; j++)
        {
          if (uResult % 2 == 1)
          {
            uResult >>= 1;
            uResult ^= 0xA001;
          }
          else
            uResult >>= 1;
        }

        CRCHigh = (byte)(uResult >> 8);
        CRCLow = (byte)(uResult);
      }

      uResult = (ushort)((uResult << 8) | (uResult >> 8));

      return uResult;
    }

    /// <summary>
    /// Computes the same CRC over a whole list, with the same final byte swap.
    /// </summary>
    public static int CRC(List<byte> buffer)
    {
      byte CRCHigh = 0xFF, CRCLow = 0xFF;
      ushort uResult = 0;

      for (int i = 0; i < buffer.Count; i++)
      {
        uResult = (ushort)((CRCHigh << 8) | (buffer[i] ^ CRCLow));
        for (int j = 0; j < 8; j++)
        {
          if (uResult % 2 == 1)
          {
            uResult >>= 1;
            uResult ^= 0xA001;
          }
          else
            uResult >>= 1;
        }

        CRCHigh = (byte)(uResult >> 8);
        CRCLow = (byte)(uResult);
      }

      uResult = (ushort)((uResult << 8) | (uResult >> 8));

      return uResult;
    }

    /// <summary>
    /// Computes the same CRC over a range of a list.
    /// </summary>
    public static int CRC(List<byte> buffer, int start, int size)
    {
      byte CRCHigh = 0xFF, CRCLow = 0xFF;
      ushort uResult = 0;

      for (int i = start; i < start + size; i++)
      {
        uResult = (ushort)((CRCHigh << 8) | (buffer[i] ^ CRCLow));
        for (int j = 0; j < 8; j++)
        {
          if (uResult % 2 == 1)
          {
            uResult >>= 1;

            uResult ^= 0xA001;
          }
          else
            uResult >>= 1;
        }

        CRCHigh = (byte)(uResult >> 8);
        CRCLow = (byte)(uResult);
      }

      uResult = (ushort)((uResult << 8) | (uResult >> 8));

      return uResult;
    }
    #endregion
  }
}
