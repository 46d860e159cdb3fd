/*
 * Keeps a 16-character product code in a hidden file and reads it back only if the file checks
 * out. setProductCode writes each character as a 16-bit value, then an encoded save time, and sets
 * the file's creation and last-write times to that same moment. getProductCode reverses both
 * encodings. It accepts the code only if every character is 0-9 or A-F, the two file times are
 * equal, and the decoded time is under two seconds from the creation time. Separate helpers test
 * code parity, encode the code with the mn offset, and read registry subkey write times.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

namespace Tomate{
    public class Activation{ 
		#region Attribute
        private enum RegKey : int {
            ReadKey = 131097,
            WriteKey = 131078
        }

        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        private static extern int RegOpenKeyEx (nuint hKey, string subKey, int ulOptions, int samDesired, out nuint hkResult);

        [DllImport("advapi32.dll")]
        private static extern int RegEnumKeyEx (nuint hkey, uint index, System.Text.StringBuilder lpName, ref uint lpcbName,nint reserved, nint lpClass, nint lpcbClass, out long lpftLastWriteTime);

        private static nuint HKEY_CURRENT_USER = new UIntPtr (0x80000001u);

        /// <summary>
        /// Walks every subkey under the current-user path until RegEnumKeyEx returns nonzero. It
        /// keeps the write time of the last subkey enumerated, which is not necessarily the newest.
        /// If the key fails to open or has no subkeys, it uses the current time; the result is in
        /// Unix seconds.
        /// </summary>
        private static long getRegistryTime (string adrs) {
            nuint key;
            long ft;
            DateTime latest, t;
            DateTimeOffset dt;

            if (RegOpenKeyEx (HKEY_CURRENT_USER, adrs, 0, (int)RegKey.ReadKey, out key) == 0) {
                var name = new System.Text.StringBuilder();
                uint name_length = 1024;
                uint key_index = 0;
                latest = DateTime.Now;

                while(true) {
                    if (RegEnumKeyEx(key,key_index, name, ref name_length, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, out ft) != 0)
						break;
                    t = DateTime.FromFileTime(ft);
                    latest = t;
					key_index++;
				}
            } else {
				latest = DateTime.Now;
			}

            dt = latest;
            return dt.ToUnixTimeSeconds();
        }

        /// <summary>
        /// Sums the UTF-8 bytes of characters 12-15 and returns true on an even sum, so the code
        /// needs at least 16 characters. For example, "0000" gives 4×48=192, which is even, so it
        /// returns true.
        /// </summary>
        public static bool getProMode (string code) {
            byte[] data = Encoding.UTF8.GetBytes (code.Substring(12, 4));

            if((data[0] + data[1] + data[2] + data[3]) % 2 == 0)
                return true;
            return false;
        }

        private static short[] MagicNo = new short[16];
        private static uint[] _keys = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        private static long _key = -0x302B722;
        private static short mn = 2069;

        /// <summary>
        /// Fills and returns the shared MagicNo array itself rather than a copy. With every _keys
        /// entry at 1, '0' (48) becomes 48+2069=2117.
        /// </summary>
        public static short[] encodeMagicNum () {
            string key = Info.ProductCode;
            byte[] data = Encoding.UTF8.GetBytes(key);

            for (int i = 0; i < key.Length; i++)
                MagicNo[i] = (short)(data[i] * _keys[i] + mn);
            
			return MagicNo;
        }

        /// <summary>
        /// Reverses encodeMagicNum, so 2117 becomes (2117-2069)/1=48, which is '0'. Any exception,
        /// such as fewer than 16 entries, yields null.
        /// </summary>
        public static string decodeMagicNum(short[] magic) {
			try {
				byte[] data = new byte[16];
				for (int i = 0; i < 16; i++)
					data[i] = (byte)((magic[i] - mn) / _keys[i]);
				return Encoding.UTF8.GetString (data);
			} catch {}
			return null;
		}

		/// <summary>
		/// Info.ProductCode is set before the write, so it keeps the new value even when this
		/// returns false.
		/// </summary>
		public static bool setProductCode (string code) {
			Info.ProductCode = code;

			try {
				// Hidden is cleared first because FileMode.Create fails on an existing hidden
				// file.
				if (File.Exists(Info.ProductFile))
					new FileInfo (Info.ProductFile).Attributes &= ~FileAttributes.Hidden;
				
				DateTime timestamp = DateTime.Now;
				DateTimeOffset offset = timestamp;
				FileStream fs = new FileStream (Info.ProductFile, FileMode.Create);

				byte[] data = Encoding.UTF8.GetBytes(code);
				short[] magic = new short[code.Length];

				for(int i = 0; i < code.Length; i++) {
					// With every _keys entry at 1 the remainder is 0, so each value equals the
					// byte and is written as two bytes.
					magic[i] = (short)(data[i] * _keys[i] + data[i] % _keys[i]);
					var byteArr = BitConverter.GetBytes(magic[i]);
					fs.Write(byteArr, 0, byteArr.Length);
				}

				long t = offset.ToUnixTimeSeconds();
				// getProductCode undoes this by subtracting t % _key and dividing by _key.
				t = t * _key + t % _key;

				var byteArr1 = BitConverter.GetBytes(t);
                fs.Write(byteArr1, 0, byteArr1.Length);	

				fs.Close();

				// Both times get the moment that was encoded, which is what getProductCode
				// compares against.
				File.SetCreationTime(Info.ProductFile,timestamp);
                File.SetLastWriteTime(Info.ProductFile,timestamp);
				new FileInfo (Info.ProductFile).Attributes |= FileAttributes.Hidden;
				return true;

			} catch {}
			return false;
		}

		public static string getProductCode () {
			short[] magic = new short[16];
            byte[] newdata = new byte[16];

			if (!File.Exists (Info.ProductFile))
				return null;

            try {
				FileStream fs = new FileStream(Info.ProductFile, FileMode.Open);
				// The layout is 32 bytes of characters followed by an 8-byte time at offset 32; a
				// shorter file throws and returns null.
				byte[] readData = new byte[fs.Length];

				fs.Read(readData, 0, readData.Length);
				fs.Close();

				string code = "";

				for (int i = 0; i < 16; i++) {
					byte[] tempData = new byte[2];

					tempData[0] = readData[i*2];
					tempData[1] = readData[i*2+1];

					magic[i]=BitConverter.ToInt16(tempData, 0);
					newdata[i] = (byte)((magic[i] - magic[i] % _keys[i]) / _keys[i]);

					// Only '0'-'9' (48-57) and 'A'-'F' (65-70) pass.
					if (newdata[i] < 48 || newdata[i] > 57)
						if (newdata[i] < 65 || newdata[i] > 70)
							return null;
				}
	
                code = Encoding.UTF8.GetString(newdata);
				// This is set before the time checks, so it stays set even when null is returned
				// below.
				Info.ProductCode = code;

				byte[] oldtime = new byte[8];

				for (int i = 0; i < 8; i++)
						oldtime[i] = readData[i + 32];

				long newTime = BitConverter.ToInt64(oldtime, 0);
				newTime = (newTime - newTime % _key) / _key;

				DateTimeOffset orign = File.GetCreationTime(Info.ProductFile);
				DateTimeOffset origm = File.GetLastWriteTime(Info.ProductFile);

				if (orign != origm)
					return null;

				long ot = orign.ToUnixTimeSeconds();

				// The decoded time must be within one second of the creation time.
				if (Math.Abs(newTime-ot)<2)
					return code;
			} catch {}
            return null;
        }

		public static bool deleteProductCode() {
			try {
				// File.Delete does not throw for a missing file, so that case returns true.
				File.Delete (Info.ProductFile);
				return true;
			} catch {
				return false;
			}
		}
#endregion
    }
}
