#region Using directives

using System.IO;
#endregion


namespace ZalriLor.Algorithms
{
    /// <summary>
    /// CRC32 is the header error control used within the ZIP specification.
    /// </summary>
    public class CRC32
    {
        const int CHECKSUM_READ_BUFFER_SIZE = 1024;
        uint[] table;

        /// <summary>Initialize calculation with coefficent</summary>
        public CRC32()
        {
            // This is the reflected CRC-32 polynomial used by ZIP; each table entry is the byte
            // pushed through 8 shift steps.
            uint coef = 0xedb88320;  

            table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (uint j = 8; j > 0; j--)
                {
                    if ((crc & 1) == 1)
                    {
                        crc = (crc >> 1) ^ coef;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
                table[i] = crc;
            }

        }

        /// <summary>
        /// Builds a new 256-entry table on every call; reuse one instance when checksumming many
        /// values.
        /// </summary>
        public static uint Get(string data)
        {
            uint crc32 = 0;
            CRC32 crc32Checksum = new CRC32();;

            crc32 = crc32Checksum.GetCrc32(new MemoryStream(Util.Strings.Str.GetBytes(data)));

            return crc32;
        }


        /// <summary>
        /// Calculates the CRC32 of the specified data
        /// </summary>
        /// <param name="data">a text, which bytes will 
        ///   used to calculate the CRC32. </param>
        /// <returns>an uint with the checksum.</returns>
        public uint GetCrc32(string data)
        {
            return this.GetCrc32(new MemoryStream(Util.Strings.Str.GetBytes(data)));

        }

        /// <summary>
        /// Evaluates the CRC32 with the values of the stream
        /// </summary>
        /// <param name="stream">a stream with the data that will be
        ///   used to evaluate the CRC32.</param>
        /// <returns>an uint with the checksum value.</returns>
        public uint GetCrc32(Stream stream)
        {
            uint crc32Result;
            // The register starts at all ones and is inverted at the end, as CRC-32 requires; an
            // empty stream gives 0.
            crc32Result = 0xFFFFFFFF;

            byte[] buffer = new byte[CHECKSUM_READ_BUFFER_SIZE];
            int readSize = CHECKSUM_READ_BUFFER_SIZE;

            int bytesRead = stream.Read(buffer, 0, readSize);
            while (bytesRead > 0)
            {
                for (int i = 0; i < bytesRead; i++)
                {
                   
                    // This processes one byte per step: the low byte of the register, XORed with
                    // the input byte, picks the table entry.
                    crc32Result = (crc32Result >> 8) ^ table[buffer[i] ^ (crc32Result & 0x000000FF)];
                }
                bytesRead = stream.Read(buffer, 0, readSize);
            }

            return ~crc32Result;
        }
    }
}
