// Working replacement for the maker's utility library (Utils.Mov): reading the frame size from the
// header of a Flash movie (.swf), written from this program's callers. Not the maker's code.
using System;
using System.IO;
using System.IO.Compression;

namespace Utils.Mov
{
    /// <summary>
    /// The frame size of a movie in pixels (the header holds it in twips, 1/20 pixel).
    /// </summary>
    public class SWFRect
    {
        internal SWFRect(int iTwipsWidth, int iTwipsHeight)
        {
            WidthInPixels = iTwipsWidth / 20;
            HeightInPixels = iTwipsHeight / 20;
        }

        public int WidthInPixels { get; private set; }
        public int HeightInPixels { get; private set; }
    }

    /// <summary>
    /// The header of a Flash movie file: signature "FWS" (plain) or "CWS" (zlib-compressed after
    /// the first 8 bytes), version and file length, then the frame size rectangle.
    /// </summary>
    public class SWFFileHeader
    {
        public SWFFileHeader(string strFilePath)
        {
            using (FileStream fileStream = File.OpenRead(strFilePath))
            {
                byte[] abHead = new byte[8];
                if (fileStream.Read(abHead, 0, 8) != 8 || abHead[1] != 'W' || abHead[2] != 'S' || (abHead[0] != 'F' && abHead[0] != 'C'))
                {
                    throw new InvalidDataException("Not a Flash movie: " + strFilePath);
                }

                Stream body = fileStream;
                if (abHead[0] == 'C')
                {
                    // zlib: a 2-byte header, then a deflate stream.
                    fileStream.ReadByte();
                    fileStream.ReadByte();
                    body = new DeflateStream(fileStream, CompressionMode.Decompress);
                }
                FrameSize = ReadRect(body);
            }
        }

        public SWFRect FrameSize { get; private set; }

        /// <summary>
        /// A RECT record: 5 bits giving the field width n, then Xmin, Xmax, Ymin, Ymax as signed
        /// n-bit values, most significant bit first.
        /// </summary>
        private static SWFRect ReadRect(Stream stream)
        {
            int iBitPos = 8;
            int iCurByte = 0;
            Func<int, int> readBits = iCount =>
            {
                int iValue = 0;
                for (int i = 0; i < iCount; i++)
                {
                    if (iBitPos == 8)
                    {
                        iCurByte = stream.ReadByte();
                        if (iCurByte < 0)
                        {
                            throw new EndOfStreamException();
                        }
                        iBitPos = 0;
                    }
                    iValue = (iValue << 1) | ((iCurByte >> (7 - iBitPos++)) & 1);
                }
                return iValue;
            };
            int iBits = readBits(5);
            Func<int> readSigned = () =>
            {
                int iValue = readBits(iBits);
                return iBits > 0 && (iValue & (1 << (iBits - 1))) != 0 ? iValue - (1 << iBits) : iValue;
            };
            int iXMin = readSigned();
            int iXMax = readSigned();
            int iYMin = readSigned();
            int iYMax = readSigned();
            return new SWFRect(iXMax - iXMin, iYMax - iYMin);
        }
    }
}
