/*
 * Holds the licensing text as one scrambled byte table, which the static constructor unscrambles
 * once before any member is first used. The bytes are XORed in place against the executing
 * assembly's public key, and each ReadSegmentAt method then decodes a fixed byte range as UTF-16
 * text. The license classes and the registry provider get their messages and registry names only
 * through these methods, so the table, the key and the offsets must stay in step.
 */
using System.Text;
using System.Reflection;

namespace Gartavan.ImageKit.Licensing
{
	internal sealed class LicenseStrings
	{
		static LicenseStrings()
		{
			byte[] bytesObfuscate = new byte[536]{46,36,32,0,78,128,65,0,196,0,65,0,72,2,69,0,83,36,69,0,187,99,229,1,187,52,243,48,184,48,77,48,33,85,185,82,99,176,89,48,150,48,
40,0,44,106,41,0,203,20,229,48,174,99,137,1,243,52,126,48,102,48,34,144,51,155,169,195,38,5,225,209,220,63,206,165,222,212,35,200,
181,37,30,42,114,60,107,130,113,96,117,221,142,7,151,251,98,230,125,243,43,53,183,225,200,15,200,149,241,228,84,200,193,37,11,42,
9,60,2,130,25,96,72,221,138,7,150,251,45,36,56,0,71,128,66,0,165,0,45,0,67,2,65,0,48,36,57,0,100,83,119,49,
68,4,48,0,50,0,66,0,65,36,56,0,121,128,92,0,215,0,111,0,104,2,116,0,114,36,111,0,62,83,107,49,46,4,100,0,49,0,
52,0,54,230,11,243,91,53,200,225,194,15,206,149,237,228,80,200,201,37,25,42,115,60,122,130,96,96,76,221,242,7,227,251,27,230,119,243,48,53,
238,225,252,15,248,149,252,228,12,200,144,37,46,42,94,60,65,130,94,96,107,221,156,7,203,251,115,36,32,0,109,128,110,0,226,0,97,0,106,2,
105,0,100,36,46,0,114,83,17,49,108,4,101,0,96,0,114,0,101,36,32,0,103,128,111,0,250,0,116,0,103,2,99,0,116,36,32,0,
28,83,36,49,119,4,116,0,110,0,111,0,55,230,27,243,42,53,238,225,251,15,250,149,179,228,18,200,152,37,57,42,82,60,64,130,67,96,
32,221,245,7,204,251,33,230,79,243,8,53,237,225,229,15,239,149,184,228,34,200,180,37,29,42,0,60,101,130,125,96,73,221,135,7,246,251,
73,36,70,0,63,128,80,0,218,0,71,0,61,2,87,0,77,36,70,0,105,83,4,49,77,4,70,0,58,0,70,0,73,36,70,0,125,128,121,0,
237,0,121,0,75,2,77,0,100,36,100,0,26,83,9,49,109,4,109,0,114,0,114,0,6,230,83,243,12,53,161,225,229,15,227,149,191,228,5,200,
151,37,62,42,94,60,75,130,13,96,122,221,197,7,210,251,55,230,27,243,27,53,228,225,239,15,239,149,174,228,5,200,151,37,46,42,94,60,15,130,
64,96,111,221,197,7,130,251,110,36,111,0,112,128,32,0,246,0,101,0,38,2,110,0,117,36,108,0,62,83,111,49};
                resourceData = XorWithPublicKey(bytesObfuscate);
                textEncoding = Encoding.Unicode;
		}

		internal static byte[] XorWithPublicKey(byte[] data)
		{
			// アセンブリからPublicKeyをバイト配列で取り出す
			byte[] encryptionKeys = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
			// バイト配列のレングスをバイト値で取り出す
			byte encryptionKeyLength = (byte)encryptionKeys.Length;
			// Each byte is XORed with the key byte at index (~length & i), that is, i masked by
			// the complement of the key length; for a 160-byte key the mask is 95, so i = 100 uses
			// key byte 100 & 95 = 68, and the indices never exceed 95.
			for(int i = 0; i < data.Length; i++)
			{
				// スクランブル
				data[i] = (byte)((byte)data[i] ^ encryptionKeys[(byte)((byte)~encryptionKeyLength & (byte)i)]);
			}
			// The caller's array itself is changed and returned, not a copy.
			return data;
		}

		/// <summary>
		/// Offsets and lengths are in bytes, and Encoding.Unicode uses two bytes per character, so
		/// 6 bytes give 3 characters; the fourteen ranges tile the 536-byte table exactly, so
		/// changing one length means shifting its neighbours.
		/// </summary>
		static internal string ReadSegmentAt186(){return textEncoding.GetString(resourceData, 186, 6);}
		static internal string ReadSegmentAt366(){return textEncoding.GetString(resourceData, 366, 54);}
		static internal string ReadSegmentAt0(){return textEncoding.GetString(resourceData, 0, 2);}
		static internal string ReadSegmentAt192(){return textEncoding.GetString(resourceData, 192, 6);}
		static internal string ReadSegmentAt448(){return textEncoding.GetString(resourceData, 448, 88);}
		static internal string ReadSegmentAt78(){return textEncoding.GetString(resourceData, 78, 104);}
		static internal string ReadSegmentAt348(){return textEncoding.GetString(resourceData, 348, 18);}
		static internal string ReadSegmentAt4(){return textEncoding.GetString(resourceData, 4, 16);}
		static internal string ReadSegmentAt20(){return textEncoding.GetString(resourceData, 20, 58);}
		static internal string ReadSegmentAt228(){return textEncoding.GetString(resourceData, 228, 120);}
		static internal string ReadSegmentAt198(){return textEncoding.GetString(resourceData, 198, 30);}
		static internal string ReadSegmentAt420(){return textEncoding.GetString(resourceData, 420, 28);}
		static internal string ReadSegmentAt2(){return textEncoding.GetString(resourceData, 2, 2);}
		static internal string ReadSegmentAt182(){return textEncoding.GetString(resourceData, 182, 4);}

		internal static byte[] resourceData;
		internal static Encoding textEncoding;
	}
}
