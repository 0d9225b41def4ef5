/*
 * Converts objects to and from bytes using either BinaryFormatter or XmlSerializer, and can pass
 * those bytes through SecurityBase's DES encryption. Both encrypting paths use BinSerialize.Key,
 * which reads the SecurityKey appSetting on every access, so encrypted data can be restored only
 * while the same key setting is in effect. The deserializers rewind the stream they are given and
 * close it when done. The stream serializers return an open stream positioned at its end. The
 * string-based XML pair writes indented text in an explicit encoding and reads text back using the
 * encoding it is given.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Xml;



namespace SOLRINIX.Bases
{
    public class BinSerialize
    {
        //加密密钥：appSettings 的 SecurityKey，未设置时为 SecurityBase.SECURITY_KEY
        internal static string Key
        {
            get
            {
                string key = AppSettings.GetValue("SecurityKey");
                return key == "" ? SecurityBase.SECURITY_KEY : key;
            }
        }

        //序列化
        public static MemoryStream Serialize(object request)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream memStream = new MemoryStream();
            formatter.Serialize(memStream, request);
            // The stream is left positioned at its end; callers use ToArray, which ignores the
            // position.
            return memStream;
        }

        //反序列化
        public static object DeSerialize(MemoryStream memStream)
        {
            // Rewinding is required because a stream taken straight from Serialize is positioned
            // at its end.
            memStream.Position = 0;
            BinaryFormatter formatter = new BinaryFormatter();
            object newobj = formatter.Deserialize(memStream);
            // The caller's stream is closed here and cannot be used again.
            memStream.Close();
            return newobj;
        }

        public static object DeSerialize(byte[] datas)
        {
            // The stream wraps the given array without copying it.
            MemoryStream mStream = new MemoryStream(datas, 0, datas.Length);
            return DeSerialize(mStream);
        }

        public static byte[] SerializeEncrypt(object request)
        {
            // Serializes first and then encrypts; DeSerializeEncrypt undoes this in the opposite
            // order, decrypting first.
            return SecurityBase.DESEncrypt(Serialize(request).ToArray(), Key);
        }

        public static object DeSerializeEncrypt(byte[] iData)
        {
            byte[] RetBytes = SecurityBase.DESDecrypt(iData, Key);
            return DeSerialize(new MemoryStream(RetBytes));
        }
    }

    public class XmlSerialize
    {

        #region 序列化和反序列化
        //序列化
        public static MemoryStream Serialize(object request)
        {
            // The serializer is built from the runtime type, so a derived object is written with
            // its own root element and must be read back with that same type.
            XmlSerializer formatter = new XmlSerializer(request.GetType());
            MemoryStream memStream = new MemoryStream();
            formatter.Serialize(memStream, request);
            return memStream;
        }

        public static MemoryStream Serialize<T>(object request)
        {
            // With the serializer fixed to T, request must be assignable to T.
            XmlSerializer formatter = new XmlSerializer(typeof(T));
            MemoryStream memStream = new MemoryStream();
            formatter.Serialize(memStream, request);
            return memStream;
        }

        //反序列化
        public static T DeSerialize<T>(MemoryStream memStream)
        {
            memStream.Position = 0;
            XmlSerializer formatter = new XmlSerializer(typeof(T));
            // Throws if the XML root does not match what the serializer for T expects.
            T newobj = (T)formatter.Deserialize(memStream);
            memStream.Close();
            return newobj;
        }

        public static T DeSerialize<T>(byte[] datas)
        {
            MemoryStream mStream = new MemoryStream(datas, 0, datas.Length);
            return DeSerialize<T>(mStream);
        }
        public static byte[] SerializeEncrypt(object request)
        {
            // The bytes are produced from the runtime type, so DeSerializeEncrypt<T> must be
            // called with a T that matches that type.
            return SecurityBase.DESEncrypt(Serialize(request).ToArray(), BinSerialize.Key);
        }
        public static byte[] SerializeEncrypt<T>(object request)
        {
            return SecurityBase.DESEncrypt(Serialize<T>(request).ToArray(), BinSerialize.Key);
        }

        public static T DeSerializeEncrypt<T>(byte[] iData)
        {
            byte[] RetBytes = SecurityBase.DESDecrypt(iData, BinSerialize.Key);
            return DeSerialize<T>(new MemoryStream(RetBytes));
        }

        /// <summary>
        /// Throws ArgumentNullException for a null object or a null encoding, and writes XML
        /// indented by four spaces with CRLF line breaks.
        /// </summary>
        private static void XmlSerializeInternal(Stream stream, object o, Encoding encoding)
        {
            if (o == null) throw new ArgumentNullException("o");
            if (encoding == null) throw new ArgumentNullException("encoding");
            XmlSerializer serializer = new XmlSerializer(o.GetType());

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.NewLineChars = "\r\n";
            // The encoding sets both the bytes that are written and the encoding named in the XML
            // declaration.
            settings.Encoding = encoding;
            settings.IndentChars = "    ";
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                serializer.Serialize(writer, o);
                // Closing flushes the buffered XML into the stream; CloseOutput is left at its
                // default of false, so the MemoryStream stays open to be read.
                writer.Close();
            }
        }

        public static string Serialize(object o, Encoding encoding)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                XmlSerializeInternal(stream, o, encoding);
                // Rewind so the reader starts at the beginning of the written XML.
                stream.Position = 0;
                using (StreamReader reader = new StreamReader(stream, encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public static T Deserialize<T>(string s, Encoding encoding)
        {
            // An empty string is rejected with ArgumentNullException as well as a null one.
            if (string.IsNullOrEmpty(s)) throw new ArgumentNullException("s");
            if (encoding == null) throw new ArgumentNullException("encoding");
            XmlSerializer mySerializer = new XmlSerializer(typeof(T));
            // The string is encoded back into bytes with the same encoding, and those bytes are
            // decoded again when the XML is read.
            using (MemoryStream memStream = new MemoryStream(encoding.GetBytes(s)))
            {
                using (StreamReader sReader = new StreamReader(memStream, encoding))
                {
                    return (T)mySerializer.Deserialize(sReader);
                }
            }

        }
        #endregion
    }
}
