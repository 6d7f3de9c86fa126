/*
 * Static helpers: MD5 file comparison, file name cleanup, packing and unpacking integers in byte
 * arrays, byte checksums, tolerant object conversions that return a fallback instead of throwing,
 * and small WinForms conveniences. The byte helpers use most-significant-byte-first order, except
 * LongChangeE, and check no bounds, so an index past the array throws IndexOutOfRangeException.
 * Apart from the public Version string, no method keeps state.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace DllShare
{
    public static class CFunction
    {
        public static string Version = "2.0  2012/06/11";

        public static byte [] GetFileHash(string FileName)
        {
            // FileShare.Read lets a file that another reader has open still be hashed. The result
            // is the 16-byte MD5 digest, and a missing file throws to the caller.
            using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider())
                {
                    return md5.ComputeHash(fs);
                }
            }
        }

        public static bool CheckFileHash(string FileName1, string FileName2)
        {
            // The files match when their MD5 digests match byte for byte. Exceptions from opening
            // either file reach the caller.
            byte[] Hash1 = GetFileHash(FileName1);
            byte[] Hash2 = GetFileHash(FileName2);
            if (Hash1.Length != Hash2.Length)
                return false;

            for (int i = 0; i < Hash1.Length; i++)
            {
                if (Hash1[i] != Hash2[i])
                    return false;
            }

            return true;
        }   


        public static string GetFileNameCheck(string FileName)
        {
            string Result;
            int Index;
            char[] InvalidChars;

            //無効な文字を取得する
            Result = FileName;
            InvalidChars = Path.GetInvalidFileNameChars();

            while (true)
            {
                // Each pass replaces the first character listed by Path.GetInvalidFileNameChars
                // with an underscore, e.g. "a:b?.txt" becomes "a_b_.txt". Path separators count as
                // invalid, so a full path is flattened too. The underscore is valid, so the loop
                // ends.
                Index = Result.IndexOfAny(InvalidChars);
                if(Index < 0)
                {
                    break;
                }

                Result = Result.Remove(Index, 1 );
                Result = Result.Insert(Index, "_");
            }
            return Result;
        }

        /// <summary>
        /// ファイルのパスを取得
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public static string GetFilePass(string FileName)
        {
            // Returns the text before the last backslash, e.g. "C:\Data\a.txt" gives "C:\Data". A
            // name with no backslash gives null, and forward slashes are not treated as
            // separators.
            int i = FileName.LastIndexOf("\\");
            if (i < 0)
                return null;
            return FileName.Substring(0, i);
        }

		/// <summary>
		/// WORD型のデータを分解
		/// </summary>
		/// <param name="Data"></param>
		/// <param name="buf"></param>
		/// <param name="Pointer"></param>
		public static void ToCharChg(UInt16 Data, ref Byte[] buf, int Pointer)
		{
			// Big-endian: 0x1234 stores 0x12 at Pointer and 0x34 at Pointer+1.
			buf[Pointer] = (byte)(Data >> 8);
			buf[Pointer + 1] = (byte)Data;
		}

		/// <summary>
		/// 任意のバイトのlong型を分解
		/// </summary>
		/// <param name="Data"></param>
		/// <param name="buf"></param>
		/// <param name="Pointer"></param>
		/// <param name="Byte"></param>
		public static void ToCharChg(UInt64 Data, ref Byte[] buf, int Pointer, int Byte)
		{
			for (int i = 0; i < Byte; i++)
			{
				// Writes the low Byte bytes of Data, most significant first: Data 0x010203 with
				// Byte 3 gives 01 02 03. Any higher bytes are dropped, and Byte is meant to be 1
				// to 8.
				buf[Pointer + i] = (byte)(Data >> (8 * (Byte - 1  - i)));
			}
		}


		/// <summary>
		/// Short型を合体する（配列から）
		/// </summary>
		/// <param name="Data">byte配列</param>
		/// <param name="stp">配列の先頭番地</param>
		/// <returns>合体されたshort</returns>
		public static Int16 ShortChange(byte[] Data, int stp)
		{
			// Reads what ToCharChg writes. Bytes 0xFF,0xFE give 65534, and the cast to short turns
			// that into -2.
			return (short)((Data[stp] << 8) + (Data[stp + 1]));
		}

		/// <summary>
		/// ushort型を合体する（配列から）
		/// </summary>
		/// <param name="Data">byte配列</param>
		/// <param name="stp">配列の先頭番地</param>
		/// <returns>合体されたushort</returns>
		public static UInt16 UShortChange(byte[] Data, int stp)
		{
			return (UInt16)((Data[stp] << 8) + (Data[stp + 1]));
		}

		/// <summary>
		/// ulong型を合体する（配列から）
		/// </summary>
		/// <param name="Data">byte配列</param>
		/// <param name="stp">配列の先頭番地</param>
		/// <param name="n">合体させるバイトの長さ</param>
		/// <returns></returns>
		public static UInt64 LongChange(byte[] Data, int stp, int n)
		{
			UInt64 p = 0;
			for (int i = 0; i < n; i++)
			{
				// Big-endian read of n bytes: 01 02 03 with n 3 gives 0x010203.
				p += (UInt64)Data[stp + i] << (8 * (n - i - 1));
			}
			return p;
		}

		public static UInt64 LongChangeE(byte[] Data, int stp, int n)
		{
			UInt64 p = 0;
            for (int i = 0; i < n; i++)
            {
                // Least significant byte first: 01 02 03 with n 3 gives 0x030201.
                p += (UInt64)Data[stp + i] << (8 * i);
            }
			return p;
		}


		/// <summary>
		/// 16進数の値を文字に置き換える
		/// </summary>
		/// <param name="Data"></param>
		/// <returns></returns>
		public static byte HexChange(byte Data)
		{
			// Maps a value 0 to 15 to its ASCII hex digit, e.g. 0x0B gives 'B'. Any larger value
			// gives a space.
			if (Data <= 9)
			{
				return (byte)(Data + '0');
			}
			else if (Data <= 0xf)
			{
				return (byte)(Data - 10 + 'A');
			}
            return (byte)' ';
		}

		/// <summary>
		/// 変更メッセージ
		/// </summary>
		public static void ChangeingMessageDisp(string langege)
		{
            // Only exactly "J" selects Japanese; any other value, including null, selects English.
            if(langege == "J")
                MessageBox.Show("変更内容は次回起動時に反映されます。");
            else
                MessageBox.Show("This change will be effective at next starting.");
        }

		/// <summary>
		/// 指定バイトのbyteデータのチェックサムを求める
		/// </summary>
		/// <param name="Buf"></param>
		/// <param name="point"></param>
		/// <param name="Byte"></param>
		/// <returns></returns>
		public static byte CheckSum(byte[] Buf, int point, int Byte)
		{
			byte Data = 0;
			for (int i = 0; i < Byte; i++)
			{
				// The byte sum wraps modulo 256, e.g. 0xF0 plus 0x20 gives 0x10. A zero count
				// returns 0.
				Data += Buf[point + i];
			}
			return Data;
		}

		/// <summary>
		/// 指定バイトのbyteデータのＥＯＲを求める
		/// </summary>
		/// <param name="Buf"></param>
		/// <param name="point"></param>
		/// <param name="Byte"></param>
		/// <returns></returns>
		public static byte GetEXOR(byte[] Buf, int point, int Byte)
		{
			byte Data = 0;
			for (int i = 0; i < Byte; i++)
			{
				// XOR of every byte in the range. XORing a range that ends with its own result
				// gives 0.
				Data ^= Buf[point + i];
			}
			return Data;
		}

        /// <summary>
        /// COM番号を文字列ＣＯＭ＊にして返す
        /// </summary>
        /// <param name="ComNo"></param>
        /// <returns></returns>
        public static string ComName(int ComNo)
        {
            return string.Format("COM{0}", ComNo);
        }

		public static bool EqualsCkeck(byte[] BufA,byte[] BufB)
		{
			// A null array throws NullReferenceException, which is not caught here.
			if (BufA.Length != BufB.Length)
			{
				return false;
			}
			for (int i = 0; i < BufA.Length; i++)
			{
				if (BufA[i] != BufB[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// ObjectからBool
		/// </summary>
		/// <returns></returns>
		public static bool ObjectToBool(string Data)
		{
			try
			{
				// The string is parsed as a 16-bit integer first, so "0" is false and any other
				// number, such as "-1", is true. Text such as "True" fails the parse and gives
				// false. Null parses to 0, also giving false.
				return Convert.ToBoolean(Convert.ToInt16(Data));
			}
			catch
			{
				return false;
			}
		}
        /// <summary>
        /// ObjectからBool
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static bool ObjectToBool(object Data)
        {
            try
            {
                // This overload is chosen when the argument's compile-time type is object, even if
                // it holds a string. A boxed number is true when non-zero and "True" parses, but
                // the string "1" throws and gives false.
                return Convert.ToBoolean(Data);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// ObjectからByte
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static byte ObjectToByte(object Data)
        {
            try
            {
                // In each ObjectTo method a failed conversion gives a fixed fallback, so a parse
                // failure cannot be told apart from a real zero. Null, which Convert maps to 0,
                // gives the same result.
                return Convert.ToByte(Data);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// ObjectからSByte
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static sbyte ObjectToSByte(object Data)
        {
            try
            {
                return Convert.ToSByte(Data);
            }
            catch
            {
                return 0;
            }
        }
		/// <summary>
		/// ObjectからChar
		/// </summary>
		/// <returns></returns>
		public static char ObjectToChar(object Data)
		{
			try
			{
				return Convert.ToChar(Data);
			}
			catch
			{
				// The fallback is the digit character '0', not the null character.
				return '0';
			}
		}

        /// <summary>
        /// ObjectからShort
        /// </summary>
        /// <returns></returns>
        public static short ObjectToShort(object Data)
        {
            try
            {
                return Convert.ToInt16(Data);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// ObjectからShort
        /// </summary>
        /// <returns></returns>
        public static short ObjectToShort(object Data, short Default)
        {
            try
            {
                // Same conversion as ObjectToShort, but the caller chooses the value returned on
                // failure.
                return Convert.ToInt16(Data);
            }
            catch
            {
                return Default;
            }
        }

        /// <summary>
        /// ObjectからUShort
        /// </summary>
        /// <returns></returns>
        public static UInt16 ObjectToUShort(object Data)
        {
            try
            {
                return Convert.ToUInt16(Data);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// ObjectからInt
        /// </summary>
        /// <returns></returns>
        public static int ObjectToInt(object Data)
        {
            try
            {
                // Convert rounds fractions to the nearest even number, e.g. 2.5 gives 2 and 3.5
                // gives 4. A value outside int range throws OverflowException and gives 0.
                return Convert.ToInt32(Data);
            }
            catch
            {
                return 0;
            }
        }

		/// <summary>
		/// ObjectからUInt
		/// </summary>
		/// <returns></returns>
		public static uint ObjectToUInt(object Data)
		{
			try
			{
				return Convert.ToUInt32(Data);
			}
			catch
			{
				return 0;
			}
		}

        /// <summary>
        /// ObjectからLong
        /// </summary>
        /// <returns></returns>
        public static long ObjectToLong(object Data)
        {
            try
            {
                return Convert.ToInt64(Data);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// ObjectからULong
        /// </summary>
        /// <returns></returns>
        public static ulong ObjectToULong(object Data)
        {
            try
            {
                return Convert.ToUInt64(Data);
            }
            catch
            {
                return 0;
            }
        }
		/// <summary>
		/// ObjectからFloat
		/// </summary>
		/// <returns></returns>
		public static float ObjectToFloat(object Data)
		{
			try
			{
				return Convert.ToSingle(Data);
			}
			catch
			{
				return 0.0f;
			}
		}


		/// <summary>
		/// ObjectからDouble
		/// </summary>
		/// <returns></returns>
		public static double ObjectToDouble(object Data)
		{
			try
			{
				return Convert.ToDouble(Data);
			}
			catch
			{
				return 0.0;
			}
		}

		/// <summary>
		/// ObjectからString
		/// </summary>
		/// <returns></returns>
		public static string ObjectToString(object Data)
		{
			try
			{
				// Null Data throws on ToString and gives an empty string.
				return Data.ToString();
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// ObjectからTime
		/// </summary>
		/// <returns></returns>
		public static DateTime ObjectToDateTime(object Data)
		{
			try
			{
				// Strings are parsed with the current culture. Null gives DateTime.MinValue, while
				// unparsable input gives the fixed fallback date.
				return Convert.ToDateTime(Data);
			}
			catch
			{
				return new DateTime(2001,1,1);
			}
		}

		/// <summary>
		/// bool->bytr
		/// </summary>
		/// <returns></returns>
		public static byte BoolToByte(bool Data)
		{
			if (Data)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// NumericUpDownの最大最小を設定
		/// </summary>
		/// <param name="NUD"></param>
		/// <param name="Minimum"></param>
		/// <param name="Maximum"></param>
		public static void LimitSet(NumericUpDown NUD, int Minimum, int Maximum)
		{
			// Minimum is set first. NumericUpDown moves Maximum if it falls below Minimum and
			// clamps Value, so the range ends as given when Minimum <= Maximum.
			NUD.Minimum = Minimum;
			NUD.Maximum = Maximum;
		}

		/// <summary>
		/// NumericUpDownの最大最小インクリメントを設定
		/// </summary>
		/// <param name="NUD"></param>
		/// <param name="Minimum"></param>
		/// <param name="Maximum"></param>
		/// <param name="Increment"></param>
		public static void LimitSet(NumericUpDown NUD, int Minimum, int Maximum, int Increment)
		{
			NUD.Minimum = Minimum;
			NUD.Maximum = Maximum;
			NUD.Increment = Increment;
		}

		/// <summary>
		/// タイマーをストップ&スタートさせる
		/// </summary>
		/// <param name="_Timer"></param>
		/// <param name="_Interval"></param>
		public static void TimerReStart(System.Windows.Forms.Timer  _Timer, int _Interval)
		{
			// Stop then Start restarts the countdown, so the next Tick comes a full _Interval
			// after this call, even if the timer was running.
			_Timer.Stop();
			_Timer.Interval = _Interval;
			_Timer.Start();
		}
		/// <summary>
		/// ○×表示
		/// </summary>
		/// <param name="Data"></param>
		/// <returns></returns>
		public static string Getマルバツ(bool Data)
		{
			if(Data)
			{
				return "○";
			}
			return "×";
		}

		/// <summary>
		/// マル表示
		/// </summary>
		/// <param name="Data"></param>
		/// <returns></returns>
		public static string Getマル(bool Data)
		{
			if(Data)
			{
				return "○";
			}
			// Unlike Getマルバツ, false gives a single space rather than a mark.
			return " ";
		}

		public static void DataGridViewSort(DataGridView View)
		{
			// Re-sorts on the current sorted column in the direction its header glyph shows. With
			// no sorted column, or a glyph of None, nothing happens.
			if(View.SortedColumn!=null)
			{
				switch(View.SortedColumn.HeaderCell.SortGlyphDirection)
				{
					case SortOrder.Ascending:
						View.Sort(View.SortedColumn, System.ComponentModel.ListSortDirection.Ascending);
						break;
					case SortOrder.Descending:
						View.Sort(View.SortedColumn, System.ComponentModel.ListSortDirection.Descending);
						break;
				}
			}
		}
	}
}
