/*
 * Computes the MD5 digest of a string's UTF-8 bytes and returns it as lowercase hexadecimal text.
 */
using UnityEngine;
using System.Text; 
using System.Security.Cryptography; 
using System; 

internal static class Md5  
{  
	public static string Md5Sum(string strToEncrypt)  
	{  
		UTF8Encoding ue = new UTF8Encoding();  
		byte[] bytes = ue.GetBytes(strToEncrypt); 

		// hash bytes  
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();  
		byte[] hashBytes = md5.ComputeHash(bytes);  

		// Convert the hash bytes to a string (base 16)  
		string hashString = "";  
		for (int i = 0; i < hashBytes.Length; i++)  
		{  
			// Each byte is padded to two digits, so 0x0A becomes "0a" and not "a". The 16 digest
			// bytes then give exactly 32 characters.
			hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');  
		}  

		return hashString.PadLeft(32, '0');  
	} 
} 
