/*
 * Stores values in PlayerPrefs under names passed through LorviRo.GetHash. Ints are saved XORed
 * with a fresh random mask kept in a second entry, and floats, uints, bools, longs and DateTimes
 * are turned into one or two ints that take the same path. Strings are saved as they are, next to
 * a hash of the value that is checked on read.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography;

public class ObfuscatedPrefs
{

	// int
	public static int GetInt(string key, int returnDefault = 0)
	{
		// The default comes back only when the value entry is missing; a missing mask entry reads
		// as 0 and leaves the value unchanged.
		string hashKey = LorviRo.GetHash(key);
		
		if (!PlayerPrefs.HasKey(hashKey)) { return returnDefault; }
		
		int val = PlayerPrefs.GetInt(hashKey);
		int valKey = PlayerPrefs.GetInt(LorviRo.GetHash(key + "_zK"));
		
		// XOR undoes itself: value 5 with mask 3 is saved as 6, and 6 ^ 3 gives 5 back.
		return val ^ valKey;
	}
	
	public static void SetInt(string key, int val)
	{
		int valKey = UnityEngine.Random.Range(0, 99999999);
		int valOb = val ^ valKey; // obfuscated version
		
		PlayerPrefs.SetInt(LorviRo.GetHash(key), valOb);
		PlayerPrefs.SetInt(LorviRo.GetHash(key + "_zK"), valKey);
	}

	// float
	[StructLayout(LayoutKind.Explicit)]
	struct IntUnion
	{
		/// <summary>
		/// Explicit layout puts all three fields on the same four bytes, so writing one and reading
		/// another reinterprets the bits with no numeric conversion.
		/// </summary>
		[FieldOffset(0)] public int i;
		[FieldOffset(0)] public float f;
		[FieldOffset(0)] public uint u;
	}

	public static float GetFloat(string key, float returnDefault = 0)
	{
		IntUnion iu = new IntUnion();
		// The default's bits pass through GetInt, so a missing key returns exactly this float.
		iu.f = returnDefault;
		iu.i = GetInt(key, iu.i);
		return iu.f;
	}
	
	public static void SetFloat(string key, float val)
	{
		IntUnion iu = new IntUnion();
		iu.f = val;
		SetInt(key, iu.i);
	}
	
	// long
	[StructLayout(LayoutKind.Explicit)]
	struct IntLongUnion
	{
		/// <summary>
		/// The long shares its eight bytes with two ints, which are stored as separate entries
		/// under key_i0 and key_i1.
		/// </summary>
		[FieldOffset(0)] public int i0;
		[FieldOffset(4)] public int i1;
		[FieldOffset(0)] public long l;
	}
	
	public static long GetLong(string key, long returnDefault = 0)
	{
		IntLongUnion lu = new IntLongUnion();
		lu.l = returnDefault;
		lu.i0 = GetInt(key + "_i0", lu.i0);
		lu.i1 = GetInt(key + "_i1", lu.i1);
		return lu.l;
	}
	
	public static void SetLong(string key, long val)
	{
		IntLongUnion lu = new IntLongUnion();
		lu.l = val;
		SetInt(key + "_i0", lu.i0);
		SetInt(key + "_i1", lu.i1);
	}
	
	// uint
	public static uint GetUInt(string key, uint returnDefault = 0)
	{
		IntUnion iu = new IntUnion();
		iu.u = returnDefault;
		iu.i = GetInt(key, iu.i);
		return iu.u;
	}

	public static void SetUInt(string key, uint val)
	{
		IntUnion iu = new IntUnion();
		iu.u = val;
		SetInt(key, iu.i);
	}

	// string
	public static string GetString(string key, string returnDefault)
	{
		string hashKey = LorviRo.GetHash(key);
		string hashValKey = LorviRo.GetHash(key + "_hash");
		
		if (!PlayerPrefs.HasKey(hashKey)) { return returnDefault; }
		
		string val = PlayerPrefs.GetString(hashKey);
		string hash = PlayerPrefs.GetString(hashValKey);
		
		// A mismatch returns string.Empty, not returnDefault.
		if (LorviRo.GetHash(val) != hash) { return string.Empty; }
		
		return val;
	}

	public static void SetString(string key, string val)
	{
		PlayerPrefs.SetString(LorviRo.GetHash(key), val);
		PlayerPrefs.SetString(LorviRo.GetHash(key + "_hash"), LorviRo.GetHash(val));
	}

	//bool
	public static bool GetBool(string key, bool returnDefault = false)
	{
		// Any stored value other than 1 reads as false.
		return GetInt(key, returnDefault ? 1 : 0) == 1;
	}
	
	public static void SetBool(string key, bool val)
	{
		SetInt(key, val ? 1 : 0);
	}

	//datetime
	public static System.DateTime GetDateTime(string key, System.DateTime returnDefault)
	{
		long val = GetLong(key, 0);
		
		// Ticks of 0, whether the key is missing or DateTime.MinValue was stored, give
		// returnDefault.
		if (val == 0) { return returnDefault; }
		
		return new System.DateTime(val); //64-bit - should be OK
	}
	
	public static void SetDateTime(string key, System.DateTime val)
	{
		SetLong(key, val.Ticks); //64-bit - should be OK
	}
	
	//other
	public static void DeleteKey(string key)
	{
		// Removes only the value and mask entries that SetInt writes for key.
		PlayerPrefs.DeleteKey(LorviRo.GetHash(key));
		PlayerPrefs.DeleteKey(LorviRo.GetHash(key + "_zK"));
	}

}
