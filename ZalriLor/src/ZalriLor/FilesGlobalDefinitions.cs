using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ZalriLor
{
    /// <summary>
    /// Paths of the files a delivery writes (under the output folder, Loader.DefaultOutputPath), the
    /// move of a produced file to its delivery name, zipping and removal of temporary files.
    /// </summary>
    public static partial class FilesGlobalDefinitions
    {
        /// <summary>
        /// Folder of a delivery: relative directories are taken under the output folder; the folder is created.
        /// </summary>
        private static string DeliveryFolder(string directory)
        {
            string folder = Path.Combine(Loader.DefaultOutputPath, directory ?? "");
            BFile.CreatePath(BFile.NormalizeFolderPath(folder));
            return folder;
        }

        /// <summary>
        /// A file of the given extension with a new unique name in the delivery folder (automatic naming).
        /// </summary>
        public static string BuildLocalDownloadFile2(string directory, string extension)
        {
            return BFile.CombineFileName(DeliveryFolder(directory), Guid.NewGuid().ToString("N"), extension);
        }

        /// <summary>
        /// The delivery file directory\fileName+subName+extension. Unless forceExistingFileName, an existing
        /// file is not reused: the first free name "fileName (n)" is taken.
        /// </summary>
        public static string BuildLocalDownloadFile(string fileName, string directory, string extension, string subName, bool forceExistingFileName)
        {
            string folder = DeliveryFolder(directory);
            string name = string.Concat(fileName, subName);
            string result = BFile.CombineFileName(folder, name, extension);
            for (int i = 1; !forceExistingFileName && File.Exists(result); i++)
            {
                result = BFile.CombineFileName(folder, string.Format("{0} ({1})", name, i), extension);
            }
            return result;
        }

        /// <summary>
        /// The path of a file to upload, directory\fileName+extension under the output folder.
        /// </summary>
        public static string BuildLocalUploadFile(string fileName, string directory, string extension)
        {
            return BFile.CombineFileName(Path.Combine(Loader.DefaultOutputPath, directory ?? ""), fileName, extension);
        }

        /// <summary>
        /// Puts the produced file under its delivery name, replacing an older file there only once the
        /// produced file could be read; the produced file is kept when keepSource, else deleted. True
        /// when the target exists afterwards.
        /// </summary>
        public static bool MoveDownloadedFileToUploadFile(string source, string target, bool keepSource)
        {
            BFile.CreatePath(target);
            if (!string.Equals(Path.GetFullPath(source), Path.GetFullPath(target), StringComparison.OrdinalIgnoreCase))
            {
                File.Copy(source, target, true);
                if (!keepSource)
                {
                    File.Delete(source);
                }
            }
            return File.Exists(target);
        }

        /// <summary>
        /// Writes zipFile holding sourceFile (deflated); a password encrypts the entry (ZIP 2.0 encryption).
        /// </summary>
        public static bool ZipFile(string zipFile, string password, string sourceFile)
        {
            byte[] data = File.ReadAllBytes(sourceFile);
            uint crc = new Algorithms.CRC32().GetCrc32(new MemoryStream(data));
            byte[] packed;
            using (MemoryStream ms = new MemoryStream())
            {
                using (DeflateStream ds = new DeflateStream(ms, CompressionMode.Compress, true))
                {
                    ds.Write(data, 0, data.Length);
                }
                packed = ms.ToArray();
            }
            bool encrypt = !string.IsNullOrEmpty(password);
            if (encrypt)
            {
                packed = Encrypt(packed, password, crc);
            }
            byte[] name = Encoding.UTF8.GetBytes(Path.GetFileName(sourceFile));
            DateTime t = File.GetLastWriteTime(sourceFile);
            ushort time = (ushort)((t.Hour << 11) | (t.Minute << 5) | (t.Second / 2));
            ushort date = (ushort)(((Math.Max(t.Year, 1980) - 1980) << 9) | (t.Month << 5) | t.Day);
            ushort flags = (ushort)((encrypt ? 1 : 0) | 0x800);
            BFile.CreatePath(zipFile);
            using (BinaryWriter w = new BinaryWriter(File.Create(zipFile)))
            {
                w.Write(0x04034b50u); w.Write((ushort)20); w.Write(flags); w.Write((ushort)8); w.Write(time); w.Write(date);
                w.Write(crc); w.Write((uint)packed.Length); w.Write((uint)data.Length); w.Write((ushort)name.Length); w.Write((ushort)0);
                w.Write(name); w.Write(packed);
                uint central = (uint)w.BaseStream.Position;
                w.Write(0x02014b50u); w.Write((ushort)20); w.Write((ushort)20); w.Write(flags); w.Write((ushort)8); w.Write(time); w.Write(date);
                w.Write(crc); w.Write((uint)packed.Length); w.Write((uint)data.Length); w.Write((ushort)name.Length); w.Write((ushort)0);
                w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0); w.Write(0u); w.Write(0u); w.Write(name);
                uint centralSize = (uint)w.BaseStream.Position - central;
                w.Write(0x06054b50u); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)1); w.Write((ushort)1);
                w.Write(centralSize); w.Write(central); w.Write((ushort)0);
            }
            return File.Exists(zipFile);
        }

        /// <summary>
        /// ZIP 2.0 (traditional) encryption of an entry: 12 header bytes, the last one the high byte of the CRC.
        /// </summary>
        private static byte[] Encrypt(byte[] packed, string password, uint crc)
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int j = 0; j < 8; j++)
                {
                    c = (c & 1) == 1 ? (c >> 1) ^ 0xedb88320 : c >> 1;
                }
                table[i] = c;
            }
            uint[] keys = { 0x12345678, 0x23456789, 0x34567890 };
            Action<byte> update = b =>
            {
                keys[0] = table[(keys[0] ^ b) & 0xff] ^ (keys[0] >> 8);
                keys[1] = (keys[1] + (keys[0] & 0xff)) * 134775813 + 1;
                keys[2] = table[(keys[2] ^ (byte)(keys[1] >> 24)) & 0xff] ^ (keys[2] >> 8);
            };
            foreach (byte b in Encoding.UTF8.GetBytes(password))
            {
                update(b);
            }
            byte[] plain = new byte[12 + packed.Length];
            new Random().NextBytes(plain);
            plain[11] = (byte)(crc >> 24);
            Buffer.BlockCopy(packed, 0, plain, 12, packed.Length);
            byte[] result = new byte[plain.Length];
            for (int i = 0; i < plain.Length; i++)
            {
                uint temp = (keys[2] | 2) & 0xffff;
                result[i] = (byte)(plain[i] ^ (byte)((temp * (temp ^ 1)) >> 8));
                update(plain[i]);
            }
            return result;
        }

        /// <summary>
        /// Removes a temporary file; true when it is gone.
        /// </summary>
        public static bool DeleteTempFile(string fileName)
        {
            return BFile.DeleteFile(fileName);
        }
    }
}
