/*
 * Returns strings by integer id from an encoded manifest resource, caching up to eight results in
 * a dictionary that also serves as the lock. GetString(int) takes the lock and falls through to
 * the private overload on a miss. On first use that overload opens the resource, reads header
 * settings and derives a key from the static seed and a sequence walk, also keeping the assembly's
 * public key token. Each lookup then seeks to the id's record, strips a rolling XOR, optionally
 * decompresses, and builds the text. Once eight strings are cached, the reader and key bytes are
 * dropped.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

internal static partial class ResourceStrings
{
	private sealed partial class ResourceReader
	{
		private Stream stream;

		/// <summary>
		/// Four-byte scratch buffer allocated once per reader.
		/// </summary>
		private byte[] buffer;

		public ResourceReader(Stream stream)
		{
			this.stream = stream;
			this.buffer = new byte[4];
		}
	}

	/// <summary>
	/// Key derived when the resource is opened; mixed into record offsets, redirect ids and header
	/// bytes.
	/// </summary>
	private static int key;

	/// <summary>
	/// Cache of decoded strings by id, sized for eight entries; also the monitor object for
	/// GetString(int).
	/// </summary>
	private static Dictionary<int, string> arr;

	/// <summary>
	/// Public key token of the executing assembly, or null when it has none; when used it is XORed
	/// over each decoded payload.
	/// </summary>
	private static byte[] tnBytes;

	/// <summary>
	/// Fixed per-record header length, read only when the resource has no shared header; -1 makes
	/// each record supply its own.
	/// </summary>
	private static short nameLength;

	/// <summary>
	/// Set by the static constructor, then read once and zeroed while the key is derived.
	/// </summary>
	private static int seed;

	private static ResourceReader reader;

	private static int cur;

	private static DecodeOptions update;

	/// <summary>
	/// Header bytes shared by every record, read when the resource's first value is nonzero.
	/// </summary>
	private static byte[] tmdBytes;

	[MethodImpl(MethodImplOptions.NoInlining)]
	static ResourceStrings()
	{
		// Creates the cache and sets seed and the Initialized flag, which the first resource open
		// depends on.
		int num = -1514715088;
		int num2 = 2086961479 - num;
		arr = new Dictionary<int, string>(8);
		update |= DecodeOptions.Initialized;
		seed += -~~-~-(-~-~~((num ^ -1873930481) + num2));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string GetString(int id)
	{
		// The lock serialises lookups and the private decoder, which changes shared statics
		// (reader, key, cur, the cache) without its own lock.
		object obj = arr;
		Monitor.Enter(obj);
		string result;
		try
		{
			string obj2;
			if (arr.TryGetValue(id, out obj2))
			{
				result = obj2;
			}
			else
			{
				result = GetString(id, true);
			}
		}
		finally
		{
			Monitor.Exit(obj);
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static string GetString(int id, bool cacheResult)
	{
		string result = null;
		int num = 1226585573;
		int num2 = 1194439542 - num;
		bool lookUpCache = false;
		// Loops only when a record redirects to another id; every later pass first checks the
		// cache for that new id.
		while (true)
		{
			if (lookUpCache && arr.TryGetValue(id, out result))
			{
				return result;
			}
			lookUpCache = true;
			int num3;
			// Only the first call, or the first after the reader is dropped, opens the resource
			// and derives key state; other calls reuse key.
			if (reader == null)
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				cur |= num + -1257121234 - num2;
				Assembly assembly2 = assembly;
				Assembly assembly3 = assembly;
				// The resource name is assembled from constants, two characters per int (low half
				// then high half, except one pair reversed).
				StringBuilder stringBuilder = new StringBuilder();
				int code = (1760466835 ^ num) + num2;
				stringBuilder.Append((char)code).Append((char)(code >> 16));
				code = 1731646333 - num - num2;
				stringBuilder.Append((char)code).Append((char)(code >> 16));
				code = -656839542 + num + num2;
				stringBuilder.Append((char)code).Append((char)(code >> 16));
				code = -1760794512 ^ num ^ num2;
				stringBuilder.Append((char)code).Append((char)(code >> 16));
				code = num + -657363821 + num2;
				stringBuilder.Append((char)(code >> 16)).Append((char)code);
				code = 657429369 - num ^ num2;
				stringBuilder.Append((char)code).Append((char)(code >> 16));
				Stream manifestResourceStream = assembly3.GetManifestResourceStream(stringBuilder.ToString());
				reader = new ResourceReader(manifestResourceStream);
				// A nonzero first value is the shared header's length; zero means a second value
				// follows giving the per-record header length.
				short num4 = (short)(reader.ay() ^ (short)(-~~-(-~~-(-~~(-1194411044 + num + num2)))));
				if (num4 == 0)
				{
					nameLength = (short)(reader.ay() ^ (short)(-~~-(-~~-(-~~(num ^ 1224125793 ^ num2)))));
				}
				else
				{
					tmdBytes = reader.bb((int)num4);
				}
				assembly2 = assembly;
				AssemblyName assemblyName = GetAssemblyName(assembly2);
				tnBytes = GetPublicKeyToken(assemblyName);
				num3 = seed;
				seed = 0;
				num3 ^= 1566618777 - num + num2;
				int num5 = num3;
				int i = 0;
				int num6 = num5;
				int num7 = num6;
				// Each sequence item is folded into num6, and the final num6 feeds the key
				// computation below.
				IPeekableSequence<int> enumerator = new IntSequences.IntSequence(num + -1258731606 - num2)
				{
					Seed = num7
				}.GetEnumerator();
				try
				{
					while (((ICursor)enumerator).Advance())
					{
						int current = enumerator.w();
						num6 ^= i - current << 2;
						i += num6 >> 3;
					}
				}
				finally
				{
					// Release runs even if Advance throws, so the cursor is always freed.
					if (enumerator != null)
					{
						enumerator.Release();
					}
				}
				int num8 = num6;
				int num9 = (-898013258 ^ num ^ num2) + num8 ^ -883808715 + num + num2;
				num3 ^= ~-(-~-~-~~-~(num ^ -527610250 ^ num2));
				int num10 = num9 * (num ^ -1224123175 ^ num2) % (1222181219 - num - num2);
				num3 = num10 + num3;
				cur = (cur & num + -926004228 + num2 ^ (-1224102416 ^ num) - num2);
				key = num3;
				if (((int)update & -~-~-~~-~(num + -1194439557 | num2)) == 0)
				{
					cur = (num ^ -1224074066) - num2;
				}
			}
			else
			{
				num3 = key;
			}
			if (cur == (num + -1258708922 ^ num2))
			{
				result = new string(new char[]
				{
					(char)((-1224128500 ^ num) - num2),
					'0',
					(char)(1194439598 - num ^ num2)
				});
				return result;
			}
			// The record position is the id mixed with constants and the key, so each id maps to
			// its own offset.
			int num11 = id ^ num + -1849345530 + num2 ^ num3;
			num11 ^= 1321674992 - num - num2;
			reader.am().Position = (long)num11;
			byte[] array;
			if (tmdBytes != null)
			{
				array = tmdBytes;
			}
			else
			{
				short num12;
				if (nameLength == -1)
				{
					num12 = (short)(reader.ay() ^ (1224135529 ^ num ^ num2) ^ num11);
				}
				else
				{
					num12 = nameLength;
				}
				if (num12 == 0)
				{
					array = null;
				}
				else
				{
					array = reader.bb((int)num12);
					for (int j = 0; j != array.Length; j++)
					{
						// Byte j is XORed with byte (j mod 4) of key, lowest byte first: j=5
						// shifts by 8 and uses bits 8 to 15.
						array[j] ^= (byte)(key >> ((3 & j) << 3));
					}
				}
			}
			// The flags word either matches a redirect marker or carries flag bits plus the
			// payload length in its low bits.
			int num13 = reader.az() ^ num11 ^ ~-(-~~-(-~~-~(num + 1518437365 + num2))) ^ num3;
			if (num13 == (1224128394 ^ num ^ num2))
			{
				// A redirect record's next four bytes, reordered ([0] to bits 8, [1] to 24, [2] to
				// 0, [3] to 16) and mixed with the key, form a new id to look up.
				byte[] array2 = reader.bb(4);
				id = -1518437367 - num - num2 ^ num3;
				id = (((int)array2[2] | (int)array2[3] << 16) | (int)array2[0] << 8 | (int)array2[1] << 24) ^ -id;
				continue;
			}
			// flag asks for one-byte characters, compressed marks an LZ payload, and flag2 keeps
			// the result out of the cache.
			bool flag = (num13 & (num ^ 923355252 ^ num2)) != 0;
			bool compressed = ((num13 & -657568630 + num + num2) != 0);
			bool flag2 = (num13 & (num ^ -150386572 ^ num2)) != 0;
			num13 &= -926004087 + num + num2;
			byte[] header = array;
			byte[] array3 = reader.bb(num13);
			byte[] array4 = header;
			byte b3 = array4[1];
			int num14 = array3.Length;
			// b4 is seeded from payload length and header byte 1, then becomes the previous
			// ciphertext byte, so each byte depends on the one before it.
			byte b4 = (byte)(11 + num14 ^ (int)(7 + b3));
			uint num15 = (uint)(((uint)array4[0] | (uint)array4[2] << 8) + ((uint)b4 << 3));
			int k = 0;
			ushort num16 = 0;
			while (k < num14)
			{
				// A new 32-bit LCG step every two bytes; its high 16 bits give the low byte first,
				// then the high byte, e.g. 0xABCD yields 0xCD then 0xAB.
				if ((1 & k) == 0)
				{
					num15 = num15 * (uint)(1194488913 - num ^ num2) + (uint)(-1191908531 + num + num2);
					num16 = (ushort)(num15 >> 16);
				}
				byte low = (byte)num16;
				num16 = (ushort)((int)num16 >> 8);
				byte encrypted = array3[k];
				// Addition binds tighter than XOR here: the byte is XORed with b3, with (3 + b4)
				// and with the LCG byte.
				array3[k] = (byte)((int)encrypted ^ (int)b3 ^ 3 + (int)b4 ^ (int)low);
				k++;
				b4 = encrypted;
			}
			byte[] array5 = array3;
			if (tnBytes != null != (cur != (1193945852 - num ^ num2)))
			{
				for (int l = 0; l < num13; l++)
				{
					// Byte l is XORed with token byte (l mod 8) rotated left by 3, so 0x81 becomes
					// 0x0C.
					byte b5 = tnBytes[l & 7];
					b5 = (byte)((int)b5 << 3 | (int)b5 >> 5);
					array5[l] ^= b5;
				}
			}
			int num17 = cur - 12;
			byte[] array6;
			if (!compressed)
			{
				num14 = num13;
				array6 = array5;
			}
			else
			{
				// Compressed payloads begin with a four-byte output size in shuffled byte order;
				// the LZ stream starts at offset 4.
				num14 = ((int)array5[2] | (int)array5[0] << 16 | (int)array5[3] << 8 | (int)array5[1] << 24);
				array6 = new byte[num14];
				Decompress(array5, 4, array6);
			}
			if (flag && num17 == (num ^ -1221446674) - num2)
			{
				// The one-byte form widens each byte to a char; otherwise the bytes are read as
				// UTF-16 little-endian.
				char[] array7 = new char[num14];
				for (int m = 0; m < num14; m++)
				{
					array7[m] = (char)array6[m];
				}
				result = new string(array7);
			}
			else
			{
				result = Encoding.Unicode.GetString(array6, 0, array6.Length);
			}
			num17 += (1194439635 - num ^ num2) + (num17 & 3) << 5;
			if (num17 != num + -1257119674 - num2)
			{
				int num18 = num13 + id ^ (1194814926 - num ^ num2) ^ num17 & (num ^ 1224127129) + num2;
				StringBuilder stringBuilder = new StringBuilder();
				int code = 1194439598 - num ^ num2;
				stringBuilder.Append((char)(byte)code);
				result = num18.ToString(stringBuilder.ToString());
			}
			// The string is interned and cached under the current id, which is the redirected id
			// if a redirect occurred.
			if (!flag2 & cacheResult)
			{
				result = string.Intern(result);
				arr[id] = result;
				// On reaching eight entries the reader is dropped with tmdBytes and tnBytes; a
				// later miss reopens the resource.
				if (arr.Count == 8)
				{
					reader.an();
					reader = null;
					tmdBytes = null;
					tnBytes = null;
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Falls back to parsing FullName when GetName throws.
	/// </summary>
	private static AssemblyName GetAssemblyName(Assembly assembly)
	{
		AssemblyName result;
		try
		{
			result = assembly.GetName();
		}
		catch
		{
			result = new AssemblyName(assembly.FullName);
		}
		return result;
	}

	/// <summary>
	/// An empty token becomes null, so callers test only for null.
	/// </summary>
	private static byte[] GetPublicKeyToken(AssemblyName assemblyName)
	{
		byte[] publicKeyToken = assemblyName.GetPublicKeyToken();
		if (publicKeyToken != null && publicKeyToken.Length == 0)
		{
			publicKeyToken = null;
		}
		return publicKeyToken;
	}

	/// <summary>
	/// LZ decoder: each flag byte covers the next eight items, lowest bit first; a set bit is a
	/// two-byte back-reference, a clear bit a literal byte. It stops when target is full or a
	/// reference points before the start of the output.
	/// </summary>
	private static void Decompress(byte[] source, int offset, byte[] target)
	{
		int num = 0;
		int num2 = 0;
		// Starting at 128 makes the first shift reach 256, which loads the first flag byte.
		int num3 = 128;
		int num4 = target.Length;
		while (num < num4)
		{
			num3 <<= 1;
			if (num3 == 256)
			{
				num3 = 1;
				num2 = (int)source[offset++];
			}
			if ((num2 & num3) != 0)
			{
				// Length is the first byte's top six bits plus 3 (3 to 66); distance is the low 10
				// bits of both bytes: 0x0D,0x05 gives length 6, distance 261.
				int num5 = ((int)source[offset] >> 2) + 3;
				int num6 = ((int)source[offset] << 8 | (int)source[offset + 1]) & 1023;
				offset += 2;
				num6 = num - num6;
				if (num6 < 0)
				{
					break;
				}
				while (--num5 >= 0 && num < num4)
				{
					// Copying one byte at a time lets an overlapping reference repeat output it
					// has just written.
					target[num++] = target[num6++];
				}
			}
			else
			{
				target[num++] = source[offset++];
			}
		}
	}
}
