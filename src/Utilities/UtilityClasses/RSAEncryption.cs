using System;
using System.IO;


using System.Security.Cryptography;

using System.Linq;

namespace PatientPortalMobileApp.Utilities.UtilityClasses
{
	/// <summary>
	/// Parses a DER-encoded SubjectPublicKeyInfo holding an RSA key into an
	/// RSACryptoServiceProvider, returning null when the expected tags are not found.
	/// </summary>
	class RSAEncryption
	{
		public static RSACryptoServiceProvider DecodeX509PublicKey(sbyte[] x509key)
		{
			// Encoded object identifier that the key's algorithm field must match byte for byte.
			byte[] SeqOID = { 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01 };

			// ---------  Set up stream to read the asn.1 encoded SubjectPublicKeyInfo blob  ------
			MemoryStream ms = new MemoryStream((byte[])(object)x509key);
			BinaryReader reader = new BinaryReader(ms);


			// ---------  Read first byte, and advance if its an OID sequence  ------
			if (reader.ReadByte() == 0x30)
				ReadASNLength(reader);
			else
				return null;

			// Holds the length of the algorithm sequence, used later to skip whatever follows the
			// OID inside it.
			int sequence = 0;
			// ---------  Read first byte, and advance if its an OID sequence  ------
			if (reader.ReadByte() == 0x30)
				sequence = ReadASNLength(reader);
			else
				return null;


			// ---------  Compare the bytes, looking for the OID, If mactches, read past, else return null  ------
			if (reader.ReadByte() == 0x06)
			{
				byte[] oid = new byte[ReadASNLength(reader)];
				reader.Read(oid, 0, oid.Length);

				if (!oid.SequenceEqual(SeqOID))
					return null;

				// Skips what is left of the algorithm sequence after the OID tag, length byte and
				// OID bytes. For example, a sequence length of 13 and a 9-byte OID leave 2 bytes.
				int remainingBytes = sequence - 2 - oid.Length;
				reader.ReadBytes(remainingBytes);
			}


			// ---------  Read next byte, if 0x03, advance past bit string and following 0x00 byte  ------
			if (reader.ReadByte() == 0x03)
			{
				ReadASNLength(reader);
				// Skips the unused-bits count byte that starts the bit string content.
				reader.ReadByte();

				// ---------  Read first byte, and advance if its an OID sequence  ------
				if (reader.ReadByte() == 0x30)
				{
					ReadASNLength(reader);

					// ---------  Read next byte, if 0x02, read bytes as MODULUS  ------
					if (reader.ReadByte() == 0x02)
					{
						byte[] modulus = new byte[ReadASNLength(reader)];
						reader.Read(modulus, 0, modulus.Length);
						// DER adds a leading zero to keep a high-bit integer positive; it is
						// removed so the modulus has its real byte length.
						if (modulus[0] == 0)
						{
							//strip off any leading zero byte
							byte[] te = new byte[modulus.Length - 1];
							System.Array.Copy(modulus, 1, te, 0, modulus.Length - 1);
							modulus = te;
						}

						// ---------  Read next byte, if 0x02, read bytes as EXPONENT  ------
						if (reader.ReadByte() == 0x02)
						{
							byte[] exponent = new byte[ReadASNLength(reader)];
							reader.Read(exponent, 0, exponent.Length);


							// ---------  Import the values read from the stream into the RSACryptoServiceProvide  ------
							RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
							RSAParameters RSAKeyInfo = new RSAParameters();
							RSAKeyInfo.Modulus = modulus;
							RSAKeyInfo.Exponent = exponent;
							rsa.ImportParameters(RSAKeyInfo);
							return rsa;
						}
					}

				}

			}

			return null;
		}

		/// <summary>
		/// Reads a DER length: a short form up to 127, or 0x8N followed by N big-endian length
		/// bytes.
		/// </summary>
		private static int ReadASNLength(BinaryReader reader)
		{

			int value = reader.ReadByte();

			if ((value & 0x80) == 0x80)
			{
				// Only the low four bits are taken as the count, so at most 4 length bytes fit the
				// int buffer.
				int headerLen = value & 0x0F;

				byte[] first = new byte[4];
				// Right-aligns the big-endian bytes, then reverses them for little-endian ToInt32.
				// For example, 0x82 0x01 0x0F reads as 271.
				reader.Read(first, 4 - headerLen, headerLen);

				System.Array.Reverse(first);

				value = System.BitConverter.ToInt32(first, 0);
			}

			return value;
		}
	}
}
