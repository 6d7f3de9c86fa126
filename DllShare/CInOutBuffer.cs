/*
 * Serializes values into and out of a fixed-size byte array through two independent cursors,
 * ReadPointer for reads and WritePointer for writes, each advanced by the bytes a successful call
 * consumes or produces. Unsuffixed methods use BitConverter's machine byte order, methods ending
 * in E reverse the bytes, and the bool overloads choose between the two. Most methods catch
 * failures such as running past the array end, log them via CSystemLog, return 0 or an empty value
 * and leave the cursor unmoved. Length-prefixed strings, streams and byte arrays must be read back
 * with the matching methods in the writer's order.
 */
using System;
using System.Text;
using System.IO;

namespace DllShare {
    public class CInOutBuffer : CBuffer {
        /// <summary>
        /// Next byte index to read. It is public and unchecked, so any value may be set, and reads
        /// past the array end fail.
        /// </summary>
        public int ReadPointer = 0;
        /// <summary>
        /// Next byte index to write. It is independent of ReadPointer, so a buffer can be filled
        /// and then read back from 0 without touching the write position.
        /// </summary>
        public int WritePointer = 0;

        /// <summary>
        /// Allocates the backing array once at the given size. Nothing grows it, so any write
        /// beyond Size bytes fails.
        /// </summary>
        public CInOutBuffer(int Size) {
            Buffer = new byte[Size];
        }

        public int GetSize() {
            return Buffer.Length;
        }

        public void SetReadPointer(int n) {
            ReadPointer = n;
        }

        /// <summary>
        /// Skips n bytes without reading them. A negative n moves the cursor back, and there is no
        /// range check.
        /// </summary>
        public void AddReadPointer(int n) {
            ReadPointer += n;
        }

        public int GetReadPointer() {
            return ReadPointer;
        }

        /// <summary>
        /// Any nonzero byte reads as true. There is no try here, so an index past the end throws to
        /// the caller.
        /// </summary>
        public bool GetDataBool() {
            bool value = BitConverter.ToBoolean(Buffer, ReadPointer);
            ReadPointer += 1;
            return value;
        }

        public byte GetDataByte() {
            byte value = Buffer[ReadPointer];
            ReadPointer += 1;
            return value;
        }

        /// <summary>
        /// Reads one UTF-16 code unit in machine order and advances 2. Like GetDataBool and
        /// GetDataByte, it does not catch out-of-range errors.
        /// </summary>
        public char GetDataChar() {
            char value = BitConverter.ToChar(Buffer, ReadPointer);
            ReadPointer += 2;
            return value;
        }

        /// <summary>
        /// On failure ReadPointer is not advanced and 0 is returned, which a caller cannot tell
        /// apart from a stored zero.
        /// </summary>
        public short GetDataShort() {
            try {
                short value = BitConverter.ToInt16(Buffer, ReadPointer);
                ReadPointer += 2;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataShort() : " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// LittleEndian true selects the BitConverter-order reader and false the byte-reversed one;
        /// the other bool overloads here follow the same rule.
        /// </summary>
        public UInt16 GetDataUShort(bool LittleEndian) { 
            if(LittleEndian) {
                return GetDataUShort();
            } else {
                return GetDataUShortE();
            }
        }

        public UInt16 GetDataUShort() {
            try {
                UInt16 value = BitConverter.ToUInt16(Buffer, ReadPointer);
                ReadPointer += 2;
                return value;
            } catch(Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataUShort() : " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Swaps the two bytes before converting: stored bytes 12 34 become tData 34 12, which a
        /// little-endian machine reads as 0x1234, that is 4660.
        /// </summary>
        public UInt16 GetDataUShortE() {
            try {
                byte[] tData = new byte[2];
                tData[0] = Buffer[ReadPointer+1];
                tData[1] = Buffer[ReadPointer];
                UInt16 value = BitConverter.ToUInt16(tData, 0);
                ReadPointer += 2;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataUShortE() : " + ex.Message);
                return 0;
            }
        }

        public int GetDataInt(bool LittleEndian) {
            if(LittleEndian) {
                return GetDataInt();
            } else {
                return GetDataIntE();
            }
        }

        public int GetDataInt() {
            try {
                int value = BitConverter.ToInt32(Buffer, ReadPointer);
                ReadPointer += 4;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataInt() : " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Copies the four bytes in reverse order: stored 00 00 01 02 becomes 02 01 00 00, read on
        /// a little-endian machine as 0x00000102, that is 258. An index past the end gives 0 with
        /// the cursor unmoved.
        /// </summary>
        public int GetDataIntE() {
            try {
                byte[] tData = new byte[4];
                for(int i=0; i<4; i++) {
                    tData[i] = Buffer[ReadPointer+3-i];
                }
                int value = BitConverter.ToInt32(tData, 0);
                ReadPointer += 4;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataIntE() : " + ex.Message);
                return 0;
            }
        }

        public UInt32 GetDataUInt(bool LittleEndian) {
            if (LittleEndian) {
                return GetDataUInt();
            } else {
                return GetDataUIntE();
            }
        }

        public UInt32 GetDataUInt() {
            try {
                UInt32 value = BitConverter.ToUInt32(Buffer, ReadPointer);
                ReadPointer += 4;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataUInt() : " + ex.Message);
                return 0;
            }
        }

        public UInt32 GetDataUIntE() {
            try {
                byte[] tData = new byte[4];
                for (int i = 0; i < 4; i++) {
                    tData[i] = Buffer[ReadPointer + 3 - i];
                }
                UInt32 value = BitConverter.ToUInt32(tData, 0);
                ReadPointer += 4;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataUIntE() : " + ex.Message);
                return 0;
            }
        }

        public Int64 GetDataLong() {
            try {
                Int64 value = BitConverter.ToInt64(Buffer, ReadPointer);
                ReadPointer += 8;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataLong() : " + ex.Message);
                return 0;
            }
        }

        public UInt64 GetDataULong() {
            try {
                UInt64 value = BitConverter.ToUInt64(Buffer, ReadPointer);
                ReadPointer += 8;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataULong() : " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Eight-byte form of the reversal in GetDataIntE; the byte at ReadPointer becomes the most
        /// significant one.
        /// </summary>
        public UInt64 GetDataULongE() {
            try {
                byte[] tData = new byte[8];
                for (int i = 0; i < 8; i++) {
                    tData[i] = Buffer[ReadPointer + 7 - i];
                }
                UInt64 value = BitConverter.ToUInt64(tData, 0);
                ReadPointer += 8;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataULongE() : " + ex.Message);
                return 0;
            }
        }

        public double GetDataDouble(bool LittleEndian) {
            if (LittleEndian) {
                return GetDataDouble();
            } else {
                return GetDataDoubleE();
            }
        }

        public double GetDataDouble() {
            try {
                double value = BitConverter.ToDouble(Buffer, ReadPointer);
                ReadPointer += 8;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataDouble() : " + ex.Message);
                return 0;
            }
        }

        public double GetDataDoubleE() {
            try {
                byte[] tData = new byte[8];
                for (int i = 0; i < 8; i++) {
                    tData[i] = Buffer[ReadPointer + 7 - i];
                }
                double value = BitConverter.ToDouble(tData, 0);
                ReadPointer += 8;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataULongE() : " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Rebuilds a DateTime from the 8-byte tick count written by SetDataTimeTicks(DateTime).
        /// Only ticks are stored, so the result's Kind is Unspecified, and a failed read returns a
        /// fixed fallback date.
        /// </summary>
        public DateTime GetDataDateTime() {
            try {
                long ticks = BitConverter.ToInt64(Buffer, ReadPointer);
                ReadPointer += 8;
                return new DateTime(ticks);
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataDateTime() : " + ex.Message);
                return new DateTime(2001, 1, 1);
            }
        }

        /// <summary>
        /// On failure this returns TimeSpan.MinValue rather than zero, so a failed read is
        /// distinguishable from a zero span.
        /// </summary>
        public TimeSpan GetDataTimeSpan() {
            try {
                TimeSpan value =TimeSpan.FromTicks(BitConverter.ToInt64(Buffer, ReadPointer));
                ReadPointer += 8;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataTimeSpan() : " + ex.Message);
                return System.TimeSpan.MinValue;
            }
        }

        /// <summary>
        /// The 4-byte length is read first and stays consumed even if the copy fails. Write leaves
        /// the returned MemoryStream positioned at its end, so a caller must reset Position to 0
        /// before reading it.
        /// </summary>
        public MemoryStream GetDataStream() {
            int nLen = GetDataInt();
            MemoryStream value = new MemoryStream();
            try {
                value.Write(Buffer, ReadPointer, nLen);
                ReadPointer += nLen;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataStream() : " + ex.Message);
            }
            
            return value;
        }

        /// <summary>
        /// Reads a 4-byte length in machine order, then that many bytes; the counterpart of
        /// SetData(Stream).
        /// </summary>
        public byte[] GetDataByteArray()  {
            int nLen = GetDataInt();
            return GetDataByteArray(nLen);
        }

        /// <summary>
        /// A negative Length throws while allocating, before the try, so it reaches the caller. If
        /// the copy runs past the end, a zero-filled array of the requested size is returned and
        /// ReadPointer stays.
        /// </summary>
        public byte[] GetDataByteArray(int Length) {
            byte[] value = new byte[Length];
            try {
                Array.Copy(Buffer, ReadPointer, value, 0, Length);
                ReadPointer += Length;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetDataByteArray(int) : " + ex.Message);
            }
            return value;
        }

        /// <summary>
        /// The prefix is a 2-byte byte count as written by SetDataString. Zero or a negative value
        /// returns an empty string with only the prefix consumed, so a null and an empty string
        /// written by SetDataString both read back as empty.
        /// </summary>
        public string GetDataString() {
            short nLen = GetDataShort();
            if (0 < nLen) {
                return GetNextString(nLen);
            }
            return "";
        }

        /// <summary>
        /// Count is a byte count, not a character count, decoded with Encoding.Default. That
        /// encoding depends on the runtime and system, so writer and reader must share it.
        /// </summary>
        public string GetNextString(int Count) {
            try {
                string value = Encoding.Default.GetString(Buffer, ReadPointer, Count);
                ReadPointer += Count;
                return value;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetNextString(int) : " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Moves ReadPointer to StartPoint for good, so later reads continue after the dumped
        /// range. The new modifier hides a same-named member inherited from CBuffer.
        /// </summary>
        public new string GetHexString(int StartPoint, int Count) {
            ReadPointer = StartPoint;
            return GetNextHexString(Count);
        }

        /// <summary>
        /// Formats each byte as two uppercase hex digits plus a space, so bytes 0A FF give "0A FF "
        /// with a trailing space. If the range runs past the end, the text built so far is returned
        /// and ReadPointer is not advanced.
        /// </summary>
        private string GetNextHexString(int Count) {
            string value = "";
            try {
                for (int i = ReadPointer; i < ReadPointer + Count; i++) {
                    value = value + Convert.ToString(Buffer[i], 16).ToUpper().PadLeft(2, '0') + " ";
                }
                ReadPointer += Count;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.GetNextHexString(int) : " + ex.Message);
            }
            return value;
        }
        
        public void SetWritePointer(int n) {
            WritePointer = n;
        }

        public int GetWritePointer() {
            return WritePointer;
        }

        /// <summary>
        /// A write at or past the array end is logged and WritePointer stays.
        /// </summary>
        public void SetDataByte(byte data) {
            try {
                Buffer[WritePointer] = data;
                WritePointer += 1;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataByte(byte) : " + ex.Message);
            }
        }

        /// <summary>
        /// Array.Copy checks the whole range before copying, so a value that does not fit writes
        /// nothing and WritePointer stays; the other fixed-size writers behave the same way.
        /// </summary>
        public void SetDataShort(short data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                Array.Copy(dataBytes, 0, Buffer, WritePointer, 2);
                WritePointer += 2;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataShort(short) : " + ex.Message);
            }
        }

        public void SetDataUShort(UInt16 data, bool LittleEndian) {
            if(LittleEndian) {
                SetDataUShort(data);
            } else {
                SetDataUShortE(data);
            }
        }

        public void SetDataUShort(UInt16 data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                Array.Copy(dataBytes, 0, Buffer, WritePointer, 2);
                WritePointer+=2;
            } catch(Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataUShort(ushort) : " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the high byte first: 0x1234 is stored as 12 34, the layout GetDataUShortE reads
        /// back.
        /// </summary>
        public void SetDataUShortE(UInt16 data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                byte[] bBuffer = new byte[2];
                for (int i = 0; i < 2; i++) {
                    bBuffer[i] = dataBytes[1-i];
                }
                Array.Copy(bBuffer, 0, Buffer, WritePointer, 2);
                WritePointer += 2;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataUShortE(ushort) : " + ex.Message);
            }
        }

        public void SetDataInt(int data, bool LittleEndian) {
            if(LittleEndian) {
                SetDataInt(data);
            } else {
                SetDataIntE(data);
            }
        }

        public void SetDataInt(int data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                Array.Copy(dataBytes, 0, Buffer, WritePointer, 4);
                WritePointer += 4;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataInt(int) : " + ex.Message);
            }
        }

        /// <summary>
        /// Reverses the four machine-order bytes, so on a little-endian machine 258 is stored as 00
        /// 00 01 02, matching GetDataIntE.
        /// </summary>
        public void SetDataIntE(int data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                byte[] bBuffer = new byte[4];
                for(int i=0; i<4; i++) {
                    bBuffer[i] = dataBytes[3 - i];
                }
                Array.Copy(bBuffer, 0, Buffer, WritePointer, 4);
                WritePointer += 4;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataIntE(int) : " + ex.Message);
            }
        }

        public void SetDataUInt(UInt32 data, bool LittleEndian) {
            if (LittleEndian) {
                SetDataUInt(data);
            } else {
                SetDataUIntE(data);
            }
        }

        public void SetDataUInt(UInt32 data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                Array.Copy(dataBytes, 0, Buffer, WritePointer, 4);
                WritePointer += 4;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataUInt(uint) : " + ex.Message);
            }
        }

        public void SetDataUIntE(UInt32 data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                byte[] bBuffer = new byte[4];
                for (int i = 0; i < 4; i++) {
                    bBuffer[i] = dataBytes[3 - i];
                }
                Array.Copy(bBuffer, 0, Buffer, WritePointer, 4);
                WritePointer += 4;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataUIntE(uint) : " + ex.Message);
            }
        }

        public void SetDataFloat(float data, bool LittleEndian) {
            if(LittleEndian) {
                SetDataFloat(data);
            } else {
                SetDataFloatE(data);
            }
        }

        public void SetDataFloat(float data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                Array.Copy(dataBytes, 0, Buffer, WritePointer, 4);
                WritePointer += 4;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataFloat(uint) : " + ex.Message);
            }
        }

        public void SetDataFloatE(float data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                byte[] bBuffer = new byte[4];
                for (int i = 0; i < 4; i++) {
                    bBuffer[i] = dataBytes[3 - i];
                }
                Array.Copy(bBuffer, 0, Buffer, WritePointer, 4);
                WritePointer += 4;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataFloatE(uint) : " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the 8 bytes in machine order, the layout GetDataLong and the tick readers expect.
        /// </summary>
        public void SetDataLong(Int64 data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                Array.Copy(dataBytes, 0, Buffer, WritePointer, 8);
                WritePointer += 8;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataLong(long) : " + ex.Message);
            }
        }

        public void SetDataDouble(double data, bool LittleEndian) {
            if (LittleEndian) {
                SetDataDouble(data);
            } else {
                SetDataDoubleE(data);
            }
        }

        public void SetDataDouble(double data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                Array.Copy(dataBytes, 0, Buffer, WritePointer, 8);
                WritePointer += 8;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataDouble(uint) : " + ex.Message);
            }
        }

        /// <summary>
        /// Reverses all eight bytes so the most significant byte comes first, the layout
        /// GetDataDoubleE reads.
        /// </summary>
        public void SetDataDoubleE(double data) {
            try {
                byte[] dataBytes = BitConverter.GetBytes(data);
                byte[] bBuffer = new byte[8];
                for (int i = 0; i < 8; i++) {
                    bBuffer[i] = dataBytes[7 - i];
                }
                Array.Copy(bBuffer, 0, Buffer, WritePointer, 8);
                WritePointer += 8;
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataDoubleE(uint) : " + ex.Message);
            }
        }
        
        /// <summary>
        /// Only the tick count is kept, as 8 bytes through SetDataLong; read it back with
        /// GetDataDateTime.
        /// </summary>
        public void SetDataTimeTicks(DateTime data) {
            SetDataLong(data.Ticks);
        }

        /// <summary>
        /// Read back with GetDataTimeSpan.
        /// </summary>
        public void SetDataTimeTicks(TimeSpan data) {
            SetDataLong(data.Ticks);
        }

        /// <summary>
        /// Writes a 4-byte length, then the stream's content straight into the array. The stream
        /// must support Length and seeking. Nothing here is caught, so with the usual stream
        /// classes a stream too large for the remaining space makes Read throw after the prefix is
        /// written. WritePointer moves by the count Read actually returns.
        /// </summary>
        public void SetData(Stream data) {
            SetDataInt((int)data.Length);

            // Rewinding writes the whole stream wherever the caller left its position, and that
            // position is not restored afterwards.
            data.Position = 0;
            int nLen = data.Read(Buffer, WritePointer, (int)data.Length);
            WritePointer += nLen;
        }

        public void SetDataString(string data) {
            try {
                if (data != null) {
                    byte[] bData = Encoding.Default.GetBytes(data);
                    // The prefix is the encoded byte count, not the character count, as a short;
                    // a longer string, or one that does not fit, is logged and the pointer stays.
                    byte[] dataBytes = BitConverter.GetBytes(checked((short)bData.Length));
                    Array.Copy(dataBytes, 0, Buffer, WritePointer, 2);

                    // If the prefix fits but the text does not, the two prefix bytes are already
                    // in the array while WritePointer stays, so the next write overwrites them.
                    Array.Copy(bData, 0, Buffer, WritePointer + 2, bData.Length);
                    WritePointer += 2 + bData.Length;
                } else {
                    SetDataShort(0);
                }
            } catch(Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetData(String) : " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the encoded bytes with no length prefix, so a reader must know the byte count,
        /// for example to pass to GetNextString; null writes nothing.
        /// </summary>
        public void SetDataStringOnly(string data) {
            try {
                if (data != null) {
                    byte[] bData = Encoding.Default.GetBytes(data);                    
                    Array.Copy(bData, 0, Buffer, WritePointer, bData.Length);
                    WritePointer += bData.Length;
                }
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetDataStringOnly(String) : " + ex.Message);
            }
        }
        
        /// <summary>
        /// Copies every byte of data.Buffer from index 0, so a CInOutBuffer source contributes its
        /// full allocated size, not only the part up to its WritePointer. Null writes nothing.
        /// </summary>
        public void SetData(CBuffer data) {
            try {
                if (data != null) {
                    Array.Copy(data.Buffer, 0, Buffer, WritePointer, data.Buffer.Length);
                    WritePointer += data.Buffer.Length;
                }
            } catch(Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetData(CBuffer) : " + ex.Message);
            }
        }

        /// <summary>
        /// No length prefix is written, so reading it back needs GetDataByteArray(int) with the
        /// known length. Null writes nothing.
        /// </summary>
        public void SetData(byte[] data) {
            try {
                if (data != null) {
                    Array.Copy(data, 0, Buffer, WritePointer, data.Length);
                    WritePointer += data.Length;
                }
            } catch (Exception ex) {
                CSystemLog.WriteMessage("CInOutBuffer.SetData(byte[]) : " + ex.Message);
            }
        }
    }
}
