/// <summary>
/// Rewrites data in place and returns that same array: each byte is XORed with cipherKey[1], a
/// running byte plus 3 (seeded from the length, then the previous input byte), and one byte of a
/// state stepped every second byte.
/// </summary>
static class CipherTransform
{
	public static byte[] Transform(byte[] cipherKey, byte[] data)
	{
		byte prev = cipherKey[1];
		int len = data.Length;
		byte num = (byte)(len + 11 ^ prev + 7);
		uint state = cipherKey[0] | (uint)(cipherKey[2] << 8);
		state += (uint)num << 3;
		ushort randomSource = 0;

		for (int i = 0; i < len; ++i)
		{
			if ((i & 1) == 0)
			{
				state = unchecked(214013 * state + 2531011);
				randomSource = (ushort)(state >> 16);
			}
			byte r = (byte)randomSource;
			randomSource >>= 8;
			byte key = data[i];
			data[i] = (byte)(key ^ prev ^ (num += 3) ^ r);
			num = key;
		}
		return data;
	}
}
