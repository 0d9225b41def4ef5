/*
 * xUnit tests that pin down the library's data helpers by example: name lookups in two languages,
 * message events, byte and date conversions, Wiegand and card-number encodings, checksums, hashes
 * and DES, serializers, sorting, cloning, and text and amount formatting. Tests that change shared
 * static state, such as AppsLanguage, a static event or a setting, restore it in finally blocks so
 * later tests are unaffected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using SOLRINIX.Bases;
using Xunit;

public class DataTests
{
    [Fact]
    public void ActionAndRightsNamesGoBothWaysInBothLanguages()
    {
        var actions = new MActionType();
        IniSettings.AppsLanguage = IniSettings.LngType.CHN;
        try
        {
            Assert.Equal("修改", actions.GetString(ActionType.Edit));
            Assert.Equal(ActionType.Delete, actions.GetType("删除"));
        }
        finally
        {
            IniSettings.AppsLanguage = IniSettings.LngType.ENG;
        }
        // In English, action names are upper case. Chinese text is not recognised and maps to Non,
        // and Check has no English name of its own, so it gives NON.
        Assert.Equal("LOOK", actions.GetString(ActionType.Look));
        Assert.Equal(ActionType.Add, actions.GetType("ADD"));
        Assert.Equal(ActionType.Non, actions.GetType("删除"));
        Assert.Equal("NON", actions.GetString(ActionType.Check));

        var rights = new MRightsType();
        // The rights helpers take the language as an argument, 1 for Chinese and 0 for English,
        // instead of reading AppsLanguage. An unknown name falls back to Operator, and so does the
        // out-of-range number 9.
        Assert.Equal("管理员", rights.GetString(RightsType.Admin, 1));
        Assert.Equal("Admin", rights.GetString(RightsType.Admin, 0));
        Assert.Equal(RightsType.Look, rights.GetType("监视员", 1));
        Assert.Equal(RightsType.Operator, rights.GetType("Nobody", 0));
        Assert.Equal("Operator", rights.GetString(9, 0));

        // SelectedValue on a combo box with no parent form only works once a BindingContext is
        // set. ListType then binds each right's number as the value and its name as the text.
        var box = new ComboBox { BindingContext = new BindingContext() };
        rights.ListType(ref box, 1);
        box.SelectedValue = (int)RightsType.Look;
        Assert.Equal("监视员", box.Text);
    }

    [Fact]
    public void MessagesReachSubscribersWithTextAndBytesInStep()
    {
        MessageEventArgs got = null;
        MessageEventHandler handler = (s, e) => got = e;
        MessageStatus.MessageRespond += handler;
        try
        {
            // Show takes the English text first and the Chinese second; the args carry each one in
            // its own property.
            MessageStatus.Show("Saved", "已保存", 1);
        }
        finally
        {
            MessageStatus.MessageRespond -= handler;
        }
        Assert.Equal("已保存", got.Message);
        Assert.Equal("Saved", got.MessageENG);
        Assert.Equal(1, got.Status);

        byte[] bytes = { 0x0A, 0x1B };
        var fromBytes = new MessageEventArgs(bytes, 0);
        // Changing the source array afterwards leaves the args as they were, so they are expected
        // to keep their own copy. Message shows each byte as two hex digits followed by a space.
        bytes[0] = 0xFF;
        Assert.Equal("0A 1B ", fromBytes.Message);
        Assert.Equal(new byte[] { 0x0A, 0x1B }, fromBytes.MessageBytes);
        Assert.Equal(new byte[] { 0x0A, 0x1B }, new MessageEventArgs("0A 1B", 0).MessageBytes);
        // Text that is not hex becomes a single zero byte.
        Assert.Equal(new byte[1], new MessageEventArgs("hello", Color.Red).MessageBytes);
        Assert.Equal((int)ActionType.Audit, new MessageEventArgs(ActionType.Audit, 0).Type);
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct Packet
    {
        public byte Command;
        public short Length;
        public int Serial;
    }

    [Fact]
    public void DataConvertsBetweenValuesAndBytes()
    {
        var time = new DateTime(2024, 3, 15, 13, 45, 31);
        // One byte per field: the two-digit year 24, then month, day, hour, minute and second.
        Assert.Equal(new byte[] { 24, 3, 15, 13, 45, 31 }, ConvertData.ToDateTimeBytes(time));
        Assert.Equal(time, ConvertData.ToDateTime(ConvertData.ToDateTimeBytes(time)));
        Assert.Equal(time, ConvertData.ToDateTimeWithWeek(ConvertData.ToDateTimeBytesWithWeek(time)));
        Assert.Equal(new byte[] { 0x6F, 0x30, 0xAF, 0x6D }, ConvertData.ToShortDateTimeBytes(time));
        // The four-byte short form is expected to come back one second earlier than the 31-second
        // input.
        Assert.Equal(time.AddSeconds(-1), ConvertData.ToDateTime(ConvertData.ToShortDateTimeBytes(time), 0));
        // All-zero date and time bytes give DateTime.MinValue instead of an exception.
        Assert.Equal(DateTime.MinValue, ConvertData.ToDateTime(new byte[2], new byte[2]));

        Assert.Equal(0x45, ConvertData.IntToBCD(45));
        Assert.Equal(45, ConvertData.BCDToInt(0x45));
        // BCD keeps one decimal digit per nibble, and the bytes are read last first, so 12 34
        // gives 3412.
        Assert.Equal("3412", ConvertData.BCDtoSTRING(new byte[] { 0x12, 0x34 }));

        Assert.Equal(new byte[] { 0x0A, 0x1B }, ConvertData.HexStringToByteArray("0A 1B"));
        Assert.Equal(new byte[1], ConvertData.HexStringToByteArray("xyz"));
        // Spaces are dropped, letters are upper-cased, and an odd digit count gets a leading zero.
        Assert.Equal("0ABC", ConvertData.GetHexStringForHexString("ab c"));
        // Adding to FF FF carries into a new leading byte, giving 01 00 00, while subtracting from
        // 00 00 wraps round to FF FF.
        Assert.Equal("01 00 00 ", ConvertData.PlusHexString("FF FF", 2));
        Assert.Equal("FF FF ", ConvertData.MinusHexString("00 00", 2));

        // The int conversions are big-endian, with the most significant byte first.
        Assert.Equal(new byte[] { 1, 2, 3, 4 }, ConvertData.intTobyte(0x01020304));
        Assert.Equal(0x01020304, ConvertData.ByteTOint32(new byte[] { 1, 2, 3, 4 }));
        Assert.Equal(0x0102030405060708L, ConvertData.ByteTOint64(ConvertData.Int64Tobyte(0x0102030405060708L)));
        Assert.Equal(258, ConvertData.GetDecLongForHexString("0102"));

        var packet = new Packet { Command = 7, Length = 0x0102, Serial = 99 };
        byte[] raw = ConvertData.StructToBytes(packet);
        // Pack = 1 removes padding, so the struct is 1 + 2 + 4 = 7 bytes. The short 0x0102 and the
        // int 99 appear low byte first, as they lie in memory here.
        Assert.Equal(new byte[] { 7, 2, 1, 99, 0, 0, 0 }, raw);
        Assert.Equal(packet, ConvertData.BytesToStruct<Packet>(raw));
    }

    [Fact]
    public void WiegandNumbersConvertBothWays()
    {
        // Both flag values round-trip these numbers through hex text: 3012345678 is 0xB38CBF4E,
        // and 0x123456 is 123456.
        Assert.Equal("B38CBF4E", ConvertData.DecLongToHexString(3012345678, true));
        Assert.Equal(3012345678, ConvertData.HexStringToDecLong("B38CBF4E", true));
        Assert.Equal("123456", ConvertData.DecLongToHexString(0x123456, false));
        Assert.Equal(0x123456, ConvertData.HexStringToDecLong("123456", false));
        Assert.Equal(100515, ConvertData.ByteArrayToWGLong(new byte[] { 1, 2, 3 }, 0, false));
        // The byte-array and hex-string readers are expected to agree on the same three bytes; the
        // hex form carries an extra leading 00 byte.
        Assert.Equal(100515, ConvertData.HexStringToWGLong("00010203", 0, true));
        // A decimal above the limit is expected to come back as 16777215, the largest 24-bit
        // value, and non-digit text as 0.
        Assert.Equal(16777215, ConvertData.DecStringToDecLong("99999999", false));
        Assert.Equal(0, ConvertData.DecStringToDecLong("abc", true));
    }

    [Theory]
    [InlineData(Lat.IDType.CarNo, "粤B12345", 8, "B12345")]
    [InlineData(Lat.IDType.IDCard, "44010619900101123X", 9, "4401061990")]
    [InlineData(Lat.IDType.CardID, "6222021234567890", 12, "62220212x")]
    [InlineData(Lat.IDType.HexNineByte, "3012345678", 4, "30123x")]
    public void CardNumbersGoToBytesAndBack(Lat.IDType type, string number, int size, string wrong)
    {
        // Each card type encodes its number to bytes and reads it back from offset 0 with the
        // given byte count. A malformed number makes SetDataToNo return null.
        byte[] data = ConvertData.SetDataToNo((int)type, number);
        Assert.Equal(number, ConvertData.GetNoForData((int)type, data, 0, size));
        Assert.Null(ConvertData.SetDataToNo((int)type, wrong));
    }

    [Fact]
    public void ChecksumsMatchTheirData()
    {
        // The list form should accept a list whose last byte equals the checksum of the bytes
        // before it. It should reject a changed last byte or a list shorter than the given length.
        Assert.Equal(0xD0, ConvertData.XOR(new byte[] { 0x10, 0x20 }, 0, 2));
        Assert.True(ConvertData.XOR(new List<byte> { 0x10, 0x20, 0xD0 }, 3));
        Assert.False(ConvertData.XOR(new List<byte> { 0x10, 0x20, 0xD1 }, 3));
        Assert.False(ConvertData.XOR(new List<byte> { 0x10 }, 3));

        byte[] frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01 };
        Assert.Equal(0x840A, ConvertData.CRC(frame));
        Assert.Equal(0x840A, ConvertData.CRC(new List<byte>(frame)));
        // All three CRC overloads agree; the offset form skips the leading 0xEE and reads six
        // bytes.
        Assert.Equal(0x840A, ConvertData.CRC(new byte[] { 0xEE }.Concat(frame).ToArray(), 1, 6));
    }

    [Fact]
    public void HashesAndDesRoundTrips()
    {
        Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", SecurityBase.StringToSHA1Hash("abc"));
        Assert.NotEqual(SecurityBase.StringToSHA1Hash("停车"), SecurityBase.StringToSHA1Hash("中文"));
        Assert.Equal("ce1473cf80c6b3fda8e3dfc06adc315", SecurityBase.MD5Encrypt("abc"));
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "abc");
        // CretaeMD5 hashes the file's contents, giving the well-known MD5 of abc in upper case.
        Assert.Equal("900150983CD24FB0D6963F7D28E17F72", SecurityBase.CretaeMD5(file));

        string secret = SecurityBase.DESEncrypt("停车 secret", "Parking2");
        Assert.NotEqual("停车 secret", secret);
        Assert.Equal("停车 secret", SecurityBase.DESDecrypt(secret, "Parking2"));
        // Input that is not Base64 comes back unchanged instead of raising an error.
        Assert.Equal("not base64!", SecurityBase.DESDecrypt("not base64!", "Parking2"));

        byte[] plain = { 1, 2, 3, 4, 5, 6, 7, 8 };
        byte[] sealedBytes = SecurityBase.DESEncrypt(plain, "CHANGEME");
        Assert.NotEqual(plain, sealedBytes);
        Assert.Equal(plain, SecurityBase.DESDecrypt(sealedBytes, "CHANGEME"));
    }

    public class Card
    {
        public string Number { get; set; }
        public int Balance { get; set; }
    }

    [Fact]
    public void SerializersRoundTripPlainAndEncrypted()
    {
        var list = new List<string> { "粤B12345", "3012345678" };
        Assert.Equal(list, BinSerialize.DeSerialize(BinSerialize.Serialize(list)));
        Assert.Equal(list, BinSerialize.DeSerializeEncrypt(BinSerialize.SerializeEncrypt(list)));

        var card = new Card { Number = "粤B12345", Balance = 20 };
        Assert.Equal(20, XmlSerialize.DeSerialize<Card>(XmlSerialize.Serialize(card)).Balance);
        Assert.Equal("粤B12345", XmlSerialize.DeSerializeEncrypt<Card>(XmlSerialize.SerializeEncrypt<Card>(card)).Number);
        string xml = XmlSerialize.Serialize(card, Encoding.UTF8);
        Assert.Contains("<Balance>20</Balance>", xml);
        Assert.Equal("粤B12345", XmlSerialize.Deserialize<Card>(xml, Encoding.UTF8).Number);

        // A key set in the program's appSettings replaces the built-in one.
        AppSettings.SetValue("SecurityKey", "S3cret!!");
        try
        {
            byte[] sealedList = BinSerialize.SerializeEncrypt(list);
            // With the setting in place, the encrypted output no longer matches encryption with
            // SECURITY_KEY, yet it still decrypts.
            Assert.NotEqual(SecurityBase.DESEncrypt(BinSerialize.Serialize(list).ToArray(), SecurityBase.SECURITY_KEY), sealedList);
            Assert.Equal(list, BinSerialize.DeSerializeEncrypt(sealedList));
            Assert.Equal("粤B12345", XmlSerialize.DeSerializeEncrypt<Card>(XmlSerialize.SerializeEncrypt(card)).Number);
        }
        finally
        {
            AppSettings.SetValue("SecurityKey", "");
        }
    }

    [Fact]
    public void RecordsSortByAPropertyAndByNumbersInText()
    {
        var rows = new List<BaseInfo> { new BaseInfo { Name = "b" }, new BaseInfo { Name = "C" }, new BaseInfo { Name = "a" } };
        rows.Sort(new Reverser<BaseInfo>(typeof(BaseInfo), "Name", ReverserInfo.Direction.ASC));
        // Ascending order gives a b C, not the ordinal order C a b. The type can be given as a
        // Type or as an assembly-qualified name, and joining the rows prints their names.
        Assert.Equal("a b C", string.Join(" ", rows));
        rows.Sort(new Reverser<BaseInfo>("SOLRINIX.Bases.BaseInfo, SOLRINIX.Bases", "Name", ReverserInfo.Direction.DESC));
        Assert.Equal("C b a", string.Join(" ", rows));

        var names = new List<string> { "a10", "a2", "a1b", "a1", "a30123456789", "a040123456789" };
        names.Sort(new StrDecSorter<string>());
        // Runs of digits compare as numbers, even beyond the int range and with a leading zero: a2
        // comes before a10, a1 before a1b, and 30123456789 before 040123456789.
        Assert.Equal(new[] { "a1", "a1b", "a2", "a10", "a30123456789", "a040123456789" }, names);
        Assert.Throws<ArgumentException>(() => ((IComparer<string>)new StrDecSorter<string>()).Compare(null, "a"));

        using (var box = new ListBox())
            Assert.Equal("Gate 1", box.GetItemText(new BaseInfo { Id = 3, Name = "Gate 1" }));
    }

    public class Part : ICloneable
    {
        public string Code = "";
        public object Clone() { return new Part { Code = Code }; }
    }

    public class Order : BaseObject
    {
        public int[] Counts = { 1, 2 };
        public Part Main = new Part { Code = "M" };
        public ArrayList Parts = new ArrayList { new Part { Code = "P" } };
        public Part Spare;
        public List<Part> Items = new List<Part> { new Part { Code = "I" } };
        public Dictionary<string, Part> ByCode = new Dictionary<string, Part> { { "D", new Part { Code = "D" } } };
    }

    [Fact]
    public void CloneCopiesArraysAndCloneableFieldsApart()
    {
        var order = new Order();
        // Clone is expected to copy arrays, ICloneable fields, ArrayList items, List items and
        // Dictionary values apart, so no change to the copy reaches the original. A null field
        // stays null, and adding to the copied list leaves the original with one item.
        var copy = (Order)order.Clone();
        copy.Counts[0] = 9;
        copy.Main.Code = "X";
        ((Part)copy.Parts[0]).Code = "Y";
        copy.Items[0].Code = "Z";
        copy.Items.Add(new Part());
        copy.ByCode["D"].Code = "W";
        Assert.Equal(new[] { 1, 2 }, order.Counts);
        Assert.Equal("M", order.Main.Code);
        Assert.Equal("P", ((Part)order.Parts[0]).Code);
        Assert.Null(copy.Spare);
        Assert.Equal("I", order.Items.Single().Code);
        Assert.Equal("D", order.ByCode["D"].Code);
    }

    [Fact]
    public void TextHelpersValidateSpellAmountsAndBoundDates()
    {
        // Letters match regardless of case. Backspace passes only when the last argument is true,
        // and the char form returns '\0' for a rejected character.
        Assert.True(BaseConvert.ValiText("A1", "abc123", false));
        Assert.True(BaseConvert.ValiText("a", "abc123", false));
        Assert.False(BaseConvert.ValiText("\b", "abc", false));
        Assert.True(BaseConvert.ValiText("\b", "abc", true));
        Assert.Equal('\0', BaseConvert.ValiText('z', "abc", true));
        Assert.Equal('a', BaseConvert.ValiText('a', "abc", false));

        // 1234.5 is spelled in capital Chinese numerals with yuan and jiao units. Zero gives 零元整,
        // and non-numeric text returns an error text.
        Assert.Equal("壹仟贰佰叁拾肆元伍角整", BaseConvert.RMBToCh(1234.5m));
        Assert.Equal("零元整", BaseConvert.RMBToCh(0m));
        Assert.Equal("非数字形式！", BaseConvert.RMBToCh("abc"));

        var day = new DateTime(2024, 2, 10, 15, 30, 0);
        Assert.Equal(new DateTime(2024, 2, 29), BaseConvert.GetLastDateForMonth(day));
        Assert.Equal(new DateTime(2024, 2, 1), BaseConvert.GetFirstDateForMonth(day));
        // Day start is one second after midnight, and day stop is one second before the next
        // midnight.
        Assert.Equal(new DateTime(2024, 2, 10, 0, 0, 1), BaseConvert.GetDayStart(day));
        Assert.Equal(new DateTime(2024, 2, 10, 23, 59, 59), BaseConvert.GetDayStop(day));
        // Park time drops the seconds and leaves out the day part when it is zero.
        Assert.Equal("1天2时5分", BaseConvert.GetParkTime(day, day.Add(new TimeSpan(1, 2, 5, 40))));
        Assert.Equal("2时5分", BaseConvert.GetParkTime(day, day.Add(new TimeSpan(2, 5, 0))));

        var box = new RichTextBox();
        BaseConvert.AppendTrace("first", Color.Red, ref box);
        BaseConvert.AppendTrace("second", Color.Blue, ref box);
        // Each append ends with a line break, which leaves an empty last line, and colours only
        // its own text.
        Assert.Equal(new[] { "first", "second", "" }, box.Lines);
        box.Select(box.Text.IndexOf("second"), 1);
        Assert.Equal(Color.Blue, box.SelectionColor);
    }

    [Theory]
    [InlineData("120000000", "壹亿贰仟万元整")]
    [InlineData("100100000", "壹亿零壹拾万元整")]
    [InlineData("1000000.01", "壹佰万元零壹分")]
    public void AmountsKeepTheirWanUnit(string amount, string text)
    {
        // The 万 unit must stay even when the digits just below it are zero, and 零 fills each gap
        // in the middle of the number.
        Assert.Equal(text, BaseConvert.RMBToCh(amount));
    }
}
