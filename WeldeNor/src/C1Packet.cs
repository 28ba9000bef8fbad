/*
 * Converts typed values between byte arrays, Base64 XML elements and fixed-width number strings,
 * and saves or loads objects as XML wrapped in a zip or a gzipped tar. Writers call a
 * runtime-bound ToXml(ref XElement) on the object, nest the result under a Root element that
 * carries PacketVersion, stage it as an .xml file and archive it. Readers reverse this. They
 * extract to the system temp directory, create an instance whose type name matches Root's first
 * child element through GetObjectFromElementName, and pass that element's first child element to
 * the instance's FromXml. The tar readers find their extracted file through the static
 * _TarredFileName, which the extraction progress event fills in. The zip readers and
 * BinaryDataToObject all write to the same Temp.xml in the temp directory.
 */
using System;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Globalization;
using static WeldeNor.Constants;

namespace WeldeNor
{
    /// <summary>
    /// Static helpers whose only mutable state is _TarredFileName and the two public type-mapping
    /// dictionaries.
    /// </summary>
    public static class C1Packet
    {
        /// <summary>
        /// The packet signature.
        /// </summary>
        public const ulong PacketSignature = 18369618753251835629;
        /// <summary>
        /// Version of the Packet. Version "1"
        /// </summary>
        public const ushort PacketVersion = 1;
        /// <summary>
        /// Concerts a binary byte array to a XML element for storage
        /// </summary>
        /// <param name="data">A byte array to convert to XML</param>
        /// <returns>The XML (as XElement) representation of the byte array</returns>
        public static XElement? BinaryToXElement(byte[]? data)
        {
            // A null input gives a null element, so callers can pass optional payloads straight
            // through.
            if (data == null) return null;

            string Base64 = Convert.ToBase64String(data);
            // The element looks like <BinaryData Encoding="Base64"
            // DataLength="3">AQID</BinaryData> for the bytes 1, 2, 3. XElementToBinary checks
            // DataLength against the decoded length.
            return new XElement("BinaryData",
                                new XAttribute("Encoding", "Base64"), 
                                new XAttribute("DataLength", data.Length.ToString()),
                                Base64);
        }
        /// <summary>
        /// Converts an BinaryData element to a byte array
        /// </summary>
        /// <param name="binElement">A XML element to convert</param>
        /// <returns>A byte array representation of the data held in <c>binElement</c>. or null if invokation is invalid</returns>
        public static byte[]? XElementToBinary(XElement? binElement)
        {
            // A null element gives null, which mirrors BinaryToXElement.
            if (binElement == null) return null;

            // First() throws InvalidOperationException when the DataLength attribute is absent,
            // and FromBase64String throws FormatException on text that is not Base64.
            XAttribute lengthAttribute = binElement.Attributes("DataLength").First();
            byte[] ba = Convert.FromBase64String(binElement.Value);
            // The decoded bytes are returned only when their count equals DataLength. A mismatch
            // gives null rather than the partial data.
            if (Convert.ToInt32(lengthAttribute.Value) == ba.Length)
                return ba;
            return null;
        }
        /// <summary>
        /// ConvertStringToNumber treats a field as hex only if it contains one of these letters. A
        /// field made only of digits, such as "0012", is read as a decimal number.
        /// </summary>
        private static readonly char[] hexChars = { 'a', 'b', 'c', 'd', 'e', 'f', 'A', 'B', 'C', 'D', 'E', 'F' };

        /// <summary>
        /// Formats a number as a string of exactly padding characters when it fits. The number is
        /// cut to min(padding, numberLength) characters, trailing fractional zeros are stripped,
        /// and then it is left-padded with zeros. Example: 123.4500m with padding 8 and
        /// numberLength 10 gives "123.4500", then "123.45", then "00123.45". Digits past the cut
        /// are lost from the right, so 1234567 with padding 4 becomes "1234".
        /// </summary>
        public static string ConvertNumberToString(decimal number, uint padding, int numberLength)
        {
            string payloadData = $"{number}";
            // Important to remove the '.' in cases of "123.456789"
            // Need to remove the other characters as well, so the full length is 16
            payloadData = payloadData.Substring(0, (int)Math.Min(Math.Min(padding, numberLength), payloadData.Length));
            // Stripping runs only while a '.' is present, so "12.0" goes to "12." and then "12",
            // while "100" keeps its zeros.
            while (payloadData.Contains('.', StringComparison.OrdinalIgnoreCase) && (payloadData[payloadData.Length - 1] == '0' || payloadData[payloadData.Length - 1] == '.'))
                payloadData = payloadData.Substring(0, payloadData.Length - 1);
            // For negative numbers the zeros go after the minus sign. For example, -5 with padding
            // 4 goes "-5", "-05", "-005".
            int index = (number < (decimal)0 ? 1 : 0);
            while (payloadData.Length < padding)
                payloadData = payloadData.Insert(index, "0");

            return payloadData;
        }

        /// <summary>
        /// Reads the fixed-width field that starts at index and moves index past it, so repeated
        /// calls walk through a packed payload. Example: for "00FF0012" with length 4, the first
        /// call reads "00FF" as hex 255 and leaves index at 4. The next call reads "0012" as
        /// decimal 12.
        /// </summary>
        public static decimal ConvertStringToNumber(string? payload, ref int index, uint length)
        {
            decimal result = new();
            // A null payload gives 0 and leaves index unchanged.
            if (payload == null) return result;

            if (index >= index + length) return result;
            // Substring throws ArgumentOutOfRangeException when index plus length runs past the
            // end of the payload.
            string hexString = payload.Substring(index, (int)length);
            index += (int)length;
            // Check for hex!!
            if (hexString.IndexOfAny(hexChars) != -1)
            {
                // A failed hex parse leaves the result at 0. HexNumber reads the text as a
                // two's-complement Int32, so "FFFFFFFF" gives -1.
                if (Int32.TryParse(hexString, NumberStyles.HexNumber, new CultureInfo("en-US"), out int hexAsNumber))
                    result = Convert.ToDecimal(hexAsNumber);
            }
            else
                result = Convert.ToDecimal(hexString);
            return result;
        }
        
        /// <summary>
        /// Turns raw bytes into a boxed value of the CLR type for datatype, using BitConverter in
        /// the machine's byte order. Null data, or a datatype not in the switch, gives null. A
        /// one-byte array is widened from its single byte. For the 64-bit types a four-byte array
        /// is read as 32 bits and widened; for example, Int_64 with {0x2A,0,0,0} gives 42L on a
        /// little-endian machine. BitConverter throws when the array is shorter than the width it
        /// reads.
        /// </summary>
        public static object? BytesToObject(EDataType datatype, byte[]? data)
        {
            object? obj = null;
            if (data == null) return obj;

            switch (datatype)
            {
                case EDataType.Boolean:
                    // Only the first byte is read, and any nonzero value gives true.
                    obj = BitConverter.ToBoolean(data, 0);
                    break;
                case EDataType.UInt_8:
                    // A longer array is read as a ushort from its first two bytes and cut to the
                    // low byte. On a little-endian machine {0x34,0x12} gives 0x34.
                    if (data.Length == 1)
                        obj = data[0];
                    else if (data.Length == 4)
                        obj = (byte)BitConverter.ToUInt16(data, 0);
                    else
                        obj = (byte)BitConverter.ToUInt16(data, 0);
                    break;
                case EDataType.Int_16:
                    if (data.Length == 1)
                        obj = (short)data[0];
                    else if (data.Length == 4)
                        obj = BitConverter.ToInt16(data, 0);
                    else
                        obj = BitConverter.ToInt16(data, 0);
                    break;
                case EDataType.Int_32:
                    if (data.Length == 1)
                        obj = (int)data[0];
                    else if (data.Length == 4)
                        obj = BitConverter.ToInt32(data, 0);
                    else
                        obj = BitConverter.ToInt32(data, 0);
                    break;
                case EDataType.Int_64:
                    if (data.Length == 1)
                        obj = (long)data[0];
                    else if (data.Length == 4)
                        obj = (long)BitConverter.ToInt32(data, 0);
                    else
                        obj = BitConverter.ToInt64(data, 0);
                    break;
                case EDataType.UInt_16:
                    if (data.Length == 1)
                        obj = (ushort)data[0];
                    else if (data.Length == 4)
                        obj = BitConverter.ToUInt16(data, 0);
                    else
                        obj = BitConverter.ToUInt16(data, 0);
                    break;
                case EDataType.UInt_32:
                    if (data.Length == 1)
                        obj = (uint)data[0];
                    else if (data.Length == 4)
                        obj = BitConverter.ToUInt32(data, 0);
                    else
                        obj = BitConverter.ToUInt32(data, 0);
                    break;
                case EDataType.UInt_64:
                    if (data.Length == 1)
                        obj = (ulong)data[0];
                    else if (data.Length == 4)
                        obj = (ulong)BitConverter.ToUInt32(data, 0);
                    else
                        obj = BitConverter.ToUInt64(data, 0);
                    break;
                case EDataType.Decimal:
                    // Decimal travels as a four-byte float, and Convert.ToDecimal(float) keeps at
                    // most seven significant digits. So 123.456789m written by ObjectToBytes reads
                    // back as 123.4568.
                    obj = Convert.ToDecimal(BitConverter.ToSingle(data, 0));
                    break;
                case EDataType.UTF8_String:
                    // The whole array is decoded as UTF-8.
                    obj = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
                    break;
            }

            return obj;
        }
        /// <summary>
        /// These overloads cast a numeric type id to EDataType. An id with no matching case falls
        /// through the switch and gives null.
        /// </summary>
        public static object? BytesToObject(byte datatype, byte[]? data)
        {
            return BytesToObject((EDataType)datatype, data);
        }
        public static object? BytesToObject(ushort datatype, byte[]? data)
        {
            return BytesToObject((EDataType)datatype, data);
        }
        public static object? BytesToObject(uint datatype, byte[]? data)
        {
            return BytesToObject((EDataType)datatype, data);
        }

        /// <summary>
        /// The inverse of BytesToObject. obj must be boxed as exactly the CLR type for datatype,
        /// because unboxing casts such as (long)obj throw InvalidCastException for a boxed int. A
        /// null obj throws for the value types. Output widths are 1 byte for Boolean and UInt_8, 2,
        /// 4 or 8 bytes for the integer types, and 4 bytes for Decimal. An unlisted datatype gives
        /// null.
        /// </summary>
        public static byte[]? ObjectToBytes(EDataType datatype, object? obj)
        {
            byte[]? ba = null;
            switch (datatype)
            {
                case EDataType.Boolean:
                    ba = BitConverter.GetBytes((bool)obj);
                    break;
                case EDataType.UInt_8:
                    ba = new byte[] { (byte)obj };
                    break;
                case EDataType.Int_16:
                    ba = BitConverter.GetBytes((short)obj);
                    break;
                case EDataType.Int_32:
                    ba = BitConverter.GetBytes((int)obj);
                    break;
                case EDataType.Int_64:
                    ba = BitConverter.GetBytes((long)obj);
                    break;
                case EDataType.UInt_16:
                    ba = BitConverter.GetBytes((ushort)obj);
                    break;
                case EDataType.UInt_32:
                    ba = BitConverter.GetBytes((uint)obj);
                    break;
                case EDataType.UInt_64:
                    ba = BitConverter.GetBytes((ulong)obj);
                    break;
                case EDataType.Decimal:
                    // Narrowing to float here pairs with the widening in BytesToObject, so a
                    // Decimal round trip keeps only float precision.
                    ba = BitConverter.GetBytes(Decimal.ToSingle((decimal)obj));
                    break;
                case EDataType.UTF8_String:
                    ba = System.Text.Encoding.UTF8.GetBytes((string)obj);
                    break;
            }
            return ba;
        }
        /// <summary>
        /// Same cast-and-forward overloads as for BytesToObject.
        /// </summary>
        public static byte[]? ObjectToBytes(uint datatype, object? obj)
        {
            return ObjectToBytes((EDataType)datatype, obj);
        }
        public static byte[]? ObjectToBytes(byte datatype, object? obj)
        {
            return ObjectToBytes((EDataType)datatype, obj);
        }
        public static byte[]? ObjectToBytes(ushort datatype, object? obj)
        {
            return ObjectToBytes((EDataType)datatype, obj);
        }
        /// <summary>
        /// UTF8_String has no entry here or in CLRTypeToDmsTypeID, so indexing either map for
        /// strings throws KeyNotFoundException. The two maps are public and mutable and must be
        /// kept as inverses of each other.
        /// </summary>
        public static Dictionary<EDataType, Type> DmsTypeIDToCLRType = new()
        {
            { EDataType.Boolean, typeof(bool) },
            { EDataType.UInt_8, typeof(byte) },
            { EDataType.UInt_16, typeof(ushort) },
            { EDataType.UInt_32, typeof(uint) },
            { EDataType.UInt_64, typeof(ulong) },
            { EDataType.Int_16, typeof(short) },
            { EDataType.Int_32, typeof(int) },
            { EDataType.Int_64, typeof(long) },
            { EDataType.Decimal, typeof(decimal) }
        };

        /// <summary>
        /// The reverse lookup of DmsTypeIDToCLRType, keyed by the exact runtime Type.
        /// </summary>
        public static Dictionary<Type, EDataType> CLRTypeToDmsTypeID = new()
        {
            { typeof(bool), EDataType.Boolean },
            { typeof(byte), EDataType.UInt_8 },
            { typeof(ushort), EDataType.UInt_16 },
            { typeof(uint), EDataType.UInt_32 },
            { typeof(ulong), EDataType.UInt_64 },
            { typeof(short), EDataType.Int_16 },
            { typeof(int), EDataType.Int_32 },
            { typeof(long), EDataType.Int_64 },
            { typeof(decimal), EDataType.Decimal }
        };

        /// <summary>
        /// Writes an object, which implements ToXml, to a compressed file
        /// </summary>
        /// <param name="obj">The object to write</param>
        /// <param name="fileName">Local</param>
        public static bool ObjectToZippedXml(dynamic? obj, string fileName, string directoryPath)
        {
            // obj is bound at run time and must expose bool ToXml(ref XElement). A null obj fails
            // at runtime binding when GetType is called. The archive is written at
            // directoryPath/fileName with no extension added.
            bool result = true;

            // The XML is staged beside the archive with a ".xml" suffix so it can be streamed into
            // the zip entry, and it is deleted afterward.
            string xmlFileName = Path.Combine(directoryPath, fileName + ".xml");
            string compressedFileName = Path.Combine(directoryPath, fileName);     
            XDocument xdoc = new(new XDeclaration("1.0", "UTF-8", "yes"));
            XElement root = new("Root");
            root.SetAttributeValue("Version", PacketVersion.ToString());
            // The element is named after the runtime type's simple name. Readers pass that name to
            // GetObjectFromElementName to rebuild the object.
            XElement x = new XElement(obj.GetType().Name);
            // When ToXml returns false, nothing is saved or archived and the method returns false.
            if (obj.ToXml(ref x))
            {
                root.Add(x);
                xdoc.Add(root);
                xdoc.Save(xmlFileName);

                // FileMode.Create overwrites any existing archive with the same name.
                ZipOutputStream OutputStream = new(File.Open(compressedFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None));
                OutputStream.SetLevel(3);

                // The zip holds a single entry named after fileName.
                ZipEntry z = new(ZipEntry.CleanName(fileName));
                z.Flags = 2048;
                OutputStream.PutNextEntry(z);

                byte[] buffer = new byte[4096];
                using (FileStream fs = File.OpenRead(xmlFileName))
                {
                    StreamUtils.Copy(fs, OutputStream, buffer);
                }

                OutputStream.CloseEntry();
                OutputStream.IsStreamOwner = true;
                OutputStream.Close();
                // The staged XML is deleted only after the archive is closed, because until then
                // it is still being read into the entry.
                File.Delete(xmlFileName);
            }
            else
                result = false;

            return result;
        }

        /// <summary>
        /// Writes an object, which implements ToXml, to a gzipped tar archive
        /// </summary>
        /// <param name="obj">The object to write</param>
        /// <param name="fileName">Local</param>
        public static bool ObjectToTarredXml(dynamic? obj, string fileName, string directoryPath)
        {
            // Same staging as ObjectToZippedXml. The XML is then packed into a tar stream that is
            // gzip-compressed at level 3 and written to directoryPath/fileName.
            bool result = true;

            string xmlFileName = Path.Combine(directoryPath, fileName + ".xml");
            string tarredFileName = Path.Combine(directoryPath, fileName);
            XDocument xdoc = new(new XDeclaration("1.0", "UTF-8", "yes"));
            XElement root = new("Root");
            root.SetAttributeValue("Version", PacketVersion.ToString());
            XElement x = new XElement(obj.GetType().Name);
            if (obj.ToXml(ref x))
            {
                root.Add(x);
                xdoc.Add(root);
                xdoc.Save(xmlFileName);

                Stream GZipstream = File.Open(tarredFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                GZipOutputStream OutputStream = new(GZipstream);
                OutputStream.SetLevel(3);
                TarArchive tar = TarArchive.CreateOutputTarArchive(OutputStream);
                tar.SetKeepOldFiles(false);
                tar.AsciiTranslate = false;

                // The entry is built from the staged file's full path and then renamed to the bare
                // "fileName.xml". Extraction by the readers therefore lands directly in the temp
                // directory under that name.
                TarEntry entry = TarEntry.CreateEntryFromFile(xmlFileName);
                entry.Name = fileName + ".xml";
                tar.WriteEntry(entry, true);
                tar.Close();
                File.Delete(xmlFileName);
            }
            else result = false;

            return result;
        }

        /// <summary>
        /// Returns false when reading the archive, extracting it or loading the XML throws inside
        /// the try. File.OpenRead comes before the try, so a missing file throws to the caller.
        /// Every entry is extracted to the same Temp.xml, so with several entries the last one is
        /// what gets loaded.
        /// </summary>
        public static bool ZippedXmlToObject(string pathToZippedFile, out dynamic? obj)
        {
            bool bResult = true;
            obj = null;
            string tempXmlFile = Path.Combine(Path.GetTempPath(), "Temp.xml");
            XElement FirstLevelElement = null;

            FileStream fs = File.OpenRead(pathToZippedFile);
            try
            {
                ZipFile zf = new(fs);

                foreach (ZipEntry zipEntry in zf)
                {
                    string entryFileName = zipEntry.Name;

                    byte[] buffer = new byte[4096];
                    Stream zipStream = zf.GetInputStream(zipEntry);

                    // Unzip the file in buffered chunks
                    using (FileStream streamWriter = File.Create(tempXmlFile))
                    {
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }
                // Setting IsStreamOwner lets zf.Close close fs as well. The later Dispose is a
                // harmless second release.
                zf.IsStreamOwner = true;
                zf.Close(); // Ensure we release resources
                fs.Dispose();
                // Load the xml; content that is not XML is refused like a file that is not a zip
                FirstLevelElement = (XDocument.Load(tempXmlFile).FirstNode as XElement);
            }
            catch
            {
                bResult = false;
            }

            #region "!! Convert the extracted file to A XMLObject !!"

            if (bResult)
            {
                // The expected shape is Root, then an element named after the type, then the
                // payload element that FromXml receives. A different root name gives false.
                if (FirstLevelElement.Name.LocalName == "Root")
                {
                    XElement? xElement = FirstLevelElement.FirstNode as XElement;
                    obj = GetObjectFromElementName(xElement.Name.LocalName);
                    xElement = xElement.FirstNode as XElement;
                    if (obj == null || !obj.FromXml(xElement))
                        bResult = false;
                }
                else
                    bResult = false;
            }
            #endregion

            return bResult;
        }

        /// <summary>
        /// Decompresses with gzip, extracts every tar entry into the temp directory, then loads the
        /// file named by the last progress message. SetKeepOldFiles(false) lets extraction
        /// overwrite files already there.
        /// </summary>
        public static bool TarredXmlToObject(string pathToZippedFile, out dynamic? obj)
        {
            bool bResult = true;
            obj = null;

            Stream? inStream = null;
            try
            {
                inStream = File.OpenRead(pathToZippedFile);
                using (TarArchive archive = TarArchive.CreateInputTarArchive(new GZipInputStream(inStream), 20))
                {
                    archive.SetKeepOldFiles(false);
                    archive.AsciiTranslate = false;
                    string name = Environment.UserName ?? "";
                    archive.SetUserInfo(0, name, 0, @"None");
                    // During ExtractContents the handler stores each entry's name in the static
                    // _TarredFileName. Once extraction ends, the field holds the last reported
                    // entry.
                    archive.ProgressMessageEvent += Archive_ProgressMessageEvent;
                    archive.ExtractContents(Path.GetTempPath());
                    archive.ProgressMessageEvent -= Archive_ProgressMessageEvent;
                    archive.Close();
                }
            }
            catch (SharpZipBaseException)
            {
                bResult = false;
            }
            catch (Exception)
            {
                bResult = false;
            }
            finally
            {
                // The finally block closes the input file whether or not extraction succeeded.
                inStream?.Close();
                inStream?.Dispose();
            }

            if (bResult)
            {
                // Resolves the recorded entry name inside the temp directory. A name that resolves
                // outside it gives false before anything is loaded.
                string? tempXmlFile = GetExtractedFilePath(_TarredFileName);
                if (tempXmlFile == null) return false;
                // Load the xml
                XElement? firstLevelElement = (XDocument.Load(tempXmlFile).FirstNode as XElement);
                if (firstLevelElement.Name.LocalName == "Root")
                {
                    XElement? xElement = firstLevelElement.FirstNode as XElement;
                    obj = GetObjectFromElementName(xElement.Name.LocalName);
                    xElement = xElement.FirstNode as XElement;
                    if (obj == null || !obj.FromXml(xElement))
                        bResult = false;
                }
                else
                    bResult = false;

                // CleanUp
                if (File.Exists(tempXmlFile)) File.Delete(tempXmlFile);
            }

            return bResult;
        }
        /// <summary>
        /// Shared by both TarredXmlToObject overloads. It is written only by
        /// Archive_ProgressMessageEvent and read just after extraction, so each read reflects the
        /// most recent extraction in the process.
        /// </summary>
        private static string _TarredFileName = string.Empty;
        private static void Archive_ProgressMessageEvent(TarArchive archive, TarEntry entry, string message)
        {
            // Only the entry name is kept. The message text is ignored.
            _TarredFileName = entry.Name;
        }
        /// <summary>
        /// Maps an archive entry name to a full path under the temp directory, or gives null when
        /// it would fall outside. A rooted name loses its root first, then "." and ".." are
        /// resolved by GetFullPath. With temp "/tmp/": "pkt.xml" gives "/tmp/pkt.xml",
        /// "/abs/pkt.xml" gives "/tmp/abs/pkt.xml", and "../etc/x" gives "/etc/x", which fails the
        /// prefix test and returns null.
        /// </summary>
        private static string? GetExtractedFilePath(string entryName)
        {
            string basePath = Path.GetFullPath(Path.GetTempPath());
            if (Path.IsPathRooted(entryName))
                entryName = entryName.Substring(Path.GetPathRoot(entryName)?.Length ?? 0);
            string fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            // The trailing separator keeps a sibling such as "/tmpx/a" from matching the base
            // "/tmp".
            string prefix = Path.EndsInDirectorySeparator(basePath) ? basePath : basePath + Path.DirectorySeparatorChar;
            // The comparison is ordinal and case-sensitive.
            return fullPath.StartsWith(prefix, StringComparison.Ordinal) ? fullPath : null;
        }
        /// <summary>
        /// Same as the path overload but reads the gzipped tar from memory, and also returns the
        /// Root Version. version stays 0 when extraction fails or the root is not Root.
        /// </summary>
        public static bool TarredXmlToObject(byte[] array, out dynamic? obj, out int version)
        {
            bool bResult = true;
            obj = null;

            Stream? inStream = null;
            version = 0;
            try
            {
                inStream = new MemoryStream(array);
                using (TarArchive archive = TarArchive.CreateInputTarArchive(new GZipInputStream(inStream), 20))
                {
                    archive.SetKeepOldFiles(false);
                    archive.AsciiTranslate = false;
                    string name = Environment.UserName ?? "";
                    archive.SetUserInfo(0, name, 0, @"None");
                    archive.ProgressMessageEvent += Archive_ProgressMessageEvent;
                    archive.ExtractContents(Path.GetTempPath());
                    archive.ProgressMessageEvent -= Archive_ProgressMessageEvent;
                    archive.Close();
                }
            }
            catch (SharpZipBaseException)
            {
                bResult = false;
            }
            catch (Exception)
            {
                bResult = false;
            }
            finally
            {
                inStream?.Close();
                inStream?.Dispose();
            }

            if (bResult)
            {
                string? tempXmlFile = GetExtractedFilePath(_TarredFileName);
                if (tempXmlFile == null) return false;
                // Load the xml
                XElement? firstLevelElement = (XDocument.Load(tempXmlFile).FirstNode as XElement);
                if (firstLevelElement.Name.LocalName == "Root")
                {
                    // Version is read as Root's first attribute, which is the only attribute the
                    // writers set. Non-numeric text throws FormatException outside any try.
                    version = Convert.ToInt32(firstLevelElement.FirstAttribute.Value, new CultureInfo("en-US"));
                    XElement? xElement = firstLevelElement.FirstNode as XElement;
                    obj = GetObjectFromElementName(xElement.Name.LocalName);
                    xElement = xElement.FirstNode as XElement;
                    if (obj == null || !obj.FromXml(xElement))
                        bResult = false;
                }
                else
                    bResult = false;

                // CleanUp
                if (File.Exists(tempXmlFile)) File.Delete(tempXmlFile);
            }

            return bResult;
        }

        /// <summary>
        /// Memory-based zip reader with no try block. A corrupt zip, a failed extraction or bad XML
        /// surfaces as an exception, not as false. All entries go to the shared Temp.xml, so the
        /// last entry is the one loaded.
        /// </summary>
        public static bool ZippedXmlToObject(byte[] array, out dynamic? obj, out int version)
        {
            bool bResult = true;
            version = 0;
            obj = null;

            #region "!!! Extract the file !!!"

            string tempXmlFile = Path.Combine(Path.GetTempPath(), "Temp.xml");

            // Read from InputStream
            ZipFile zf = new ZipFile(new MemoryStream(array));

            foreach (ZipEntry zipEntry in zf)
            {
                string entryFileName = zipEntry.Name;

                byte[] buffer = new byte[4096];
                Stream zipStream = zf.GetInputStream(zipEntry);

                // Unzip the file in buffered chunks
                using (FileStream streamWriter = File.Create(tempXmlFile))
                {
                    ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(zipStream, streamWriter, buffer);
                }
            }
            zf.IsStreamOwner = true;
            zf.Close(); // Ensure we release resources

            XDocument xml = XDocument.Load(tempXmlFile);

            #endregion

            #region "!! Convert the extracted file to A XMLObject !!"

            if (xml != null)
            {
                // Load the xml
                XElement? firstLevelElement = (xml.FirstNode as XElement);
                if (firstLevelElement.Name.LocalName == "Root")
                {
                    // Same Version rule as in TarredXmlToObject: the first attribute of Root,
                    // parsed with en-US.
                    version = Convert.ToInt32(firstLevelElement.FirstAttribute.Value, new CultureInfo("en-US"));
                    XElement? xElement = firstLevelElement.FirstNode as XElement;
                    obj = GetObjectFromElementName(xElement.Name.LocalName);
                    xElement = xElement.FirstNode as XElement;
                    if (obj == null || !obj.FromXml(xElement))
                        bResult = false;
                }
                else
                    bResult = false;
            }
            #endregion

            return bResult;
        }
        /// <summary>
        /// Treats the array as plain, uncompressed XML bytes. They are written to Temp.xml and then
        /// parsed through the same Root, type-element, payload-element path as the archive readers.
        /// The array itself is passed to the copy as its buffer.
        /// </summary>
        public static bool BinaryDataToObject(byte[] array, out dynamic? obj, out int version)
        {
            bool bResult = true;
            version = 0;
            obj = null;

            #region "!!! Extract the file !!!"

            string tempXmlFile = Path.Combine(Path.GetTempPath(), "Temp.xml");

            // Read from InputStream
            Stream input = new MemoryStream(array);

            using (FileStream streamWriter = File.Create(tempXmlFile))
            {
                ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(input, streamWriter, array);
                // Closing before the load flushes the bytes to disk, so XDocument.Load, which
                // reopens the file by name, sees the full content. The later dispose by the using
                // is harmless.
                streamWriter.Close();
                XDocument xml = XDocument.Load(tempXmlFile);

                #endregion

                #region "!! Convert the extracted file to A XMLObject !!"

                if (xml != null)
                {
                    // Load the xml
                    XElement? firstLevelElement = (xml.FirstNode as XElement);
                    if (firstLevelElement.Name.LocalName == "Root")
                    {
                        // Version comes from Root's first attribute, as in the other byte-array
                        // readers.
                        version = Convert.ToInt32(firstLevelElement.FirstAttribute.Value, new CultureInfo("en-US"));
                        XElement? xElement = firstLevelElement.FirstNode as XElement;
                        obj = GetObjectFromElementName(xElement.Name.LocalName);
                        xElement = xElement.FirstNode as XElement;
                        if (obj == null || !obj.FromXml(xElement))
                            bResult = false;
                    }
                    else
                        bResult = false;
                }
                #endregion
                // The result is returned from inside the using, so the writer is disposed on the
                // way out.
                return bResult;
            }
        }


        /// <summary>
        /// Create an instance of the specified class-type
        /// </summary>
        /// <param name="name">Name of class-type to instantiate</param>
        /// <returns>An instance of the class type, <c>null</c> if class type was not found</returns>
        public static Object? GetObjectFromElementName(string name)
        {
            // Matches name against the simple names of all types in the executing assembly,
            // ordinal and case-sensitive, ignoring namespaces. When two types share a name, the
            // first one that GetTypes returns wins. Activator needs a public parameterless
            // constructor and throws MissingMethodException otherwise. No match gives null, which
            // the readers turn into false.
            Object? obj = null;
            List<Type> implementations = Assembly.GetExecutingAssembly().GetTypes()
                                           .Where(x => x.Name == name).ToList();
            if (implementations.Count > 0)
                obj = Activator.CreateInstance(implementations[0]);
            return obj;
        }
    }
}
