/*
 * Reversible character-level transforms. They turn text into UTF-16 code unit values and shift
 * each value by a constant, by the previous character or by a repeating password. The results are
 * written back either as separator-joined decimal numbers or as characters. The top-level
 * StringEncpOne/Decrypt pairs work on these number lists. ENC1 chains a constant shift with the
 * password shift and can repeat it for several rounds. ENC2 stores the password-shifted values
 * directly as characters. Each encrypt method has a decrypt counterpart, which must be called with
 * the same separator, offset, password and round count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Encrypt
{
    public class MyAlgorithms
    {
        public MyAlgorithms()
        {

        }

        /// <summary>
        /// Returns the input characters as Byte Array
        /// </summary>
        /// <param name="str">Input characters</param>
        /// <returns>Input characters Byte Array</returns>
       public static int[] GetByteArray(string str)
        {
            List<int> ints = new List<int>();
            foreach(char b in str)
            {
                // Each char adds its UTF-16 code unit, so a surrogate pair yields two values.
                ints.Add(b);
            }
            return ints.ToArray();
        }

        /// <summary>
        /// Returns the input characters as Byte Array and add the Byte Code with the it_linear value
        /// </summary>
        /// <param name="str">Input characters</param>
        /// <param name="it_linear">Value to add</param>
        public static int[] GetByteArray(string str, int it_linear)
        {
            List<int> ints = new List<int>();
            foreach (char b in str)
            {
                // Example: "AB" with it_linear 3 gives 68, 69.
                ints.Add(b + it_linear);
            }
            return ints.ToArray();
        }


        /// <summary>
        /// Returns the input characters as Byte Array and add the byte Code with linear value. 
        /// The linear value growns with every character.
        /// </summary>
        /// <param name="str">Input characters</param>
        /// <param name="it_linear">Value to add</param>
        /// <param name="vz_add">True to define the siggn as plus or false to define as minus</param>
        public static int[] GetByteArray(string str, int it_linear, bool vz_add)
        {
            List<int> ints = new List<int>();

            // Holds the previous character's shifted value, not the previous output value.
            int linear = 0;
            foreach (char b in str)
            {
                if (vz_add)
                {
                    ints.Add(b + it_linear + linear);
                }
                else
                {
                    // Example with vz_add false: "AB" and it_linear 1 give 66, then 67 - 66 = 1.
                    ints.Add(b + it_linear - linear);
                }
                // With vz_add true, "AB" and it_linear 1 give 66, then 67 + 66 = 133.
                linear = b + it_linear;
            }
            return ints.ToArray();
        }

        /// <summary>
        /// Convets ASCII or Unicode Code
        /// </summary>
        /// <param name="bytes">Codes</param>
        public static string BytesToString(int[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach(int i in bytes)
            {
                // Convert.ToChar throws for values outside 0 to 65535, so a mismatched password or
                // offset can surface here as an exception.
                sb.Append(Convert.ToChar(i));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Get an array of int from a string list, separated with any character
        /// </summary>
        public static int[] GetIntArray(string str, string trennzeichen)
        {
            string[] Strings = str.Split(new string[] { trennzeichen }, StringSplitOptions.None);
            List<int> ints = new List<int>();
            foreach (string s in Strings)
            {
                // Empty pieces are skipped, so the trailing separator written by ArrayToString and
                // StringEncpOne adds no value; any other non-numeric piece makes int.Parse throw.
                if (s != "")
                {
                    ints.Add(int.Parse(s));
                }
            }
            return ints.ToArray();
        }

        public static int[] GetIntArray(string str, string trennzeichen, int it_linear)
        {
            string[] Strings = str.Split(new string[] { trennzeichen }, StringSplitOptions.None);
            List<int> ints = new List<int>();
            foreach (string s in Strings)
            {
                if (s != "")
                {
                    // Adding it_linear while parsing lets callers undo a constant shift;
                    // ENC1.Decrypt2 passes -d.
                    ints.Add(int.Parse(s) + it_linear);
                }
            }
            return ints.ToArray();
        }

        /// <summary>
        /// Simple Encryption Algorithm. Encrypts every single character to number, add the number wit an if value and saves the result as string
        /// </summary>
        /// <param name="str">Input Characters</param>
        /// <param name="d">add value</param>
        /// <param name="trennzeichen">Seperator character</param>
        /// <returns>encrypted string</returns>
        public static string StringEncpOne(string str, int d, string trennzeichen)
        {
            StringBuilder stringBuilder = new StringBuilder();

            int linear = 0;
            foreach (char k in str)
            {
                // Each output is the character plus d minus the previous raw character. Example:
                // "AB" with d 3 and "." gives 65+3-0 = 68 and 66+3-65 = 4, so the result is
                // "68.4.".
                stringBuilder.Append((k + d - linear).ToString() + trennzeichen);
                linear = k;
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Simple Decryption Algorithm
        /// </summary>
        /// <param name="str">input encrypted string</param>
        /// <param name="d">Add value</param>
        /// <param name="trennzeichen">Seperator</param>
        public static string Decrypt(string str, int d, string trennzeichen)
        {
            StringBuilder stringBuilder = new StringBuilder();
            int linear = 0;
            string[] strs = str.Split(new string[] { trennzeichen }, StringSplitOptions.None);
            List<int> ints = new List<int>();
            foreach (string s in strs)
            {
                if(s != "")
                {
                    // Removing d first leaves the differences; "68.4." with d 3 becomes 65 and 1.
                    ints.Add(int.Parse(s) - d);
                }
            }


            for (int i = 0; i < ints.Count; i++)
            {
                if (i == 0)
                {
                    // The first value has no predecessor and is the character itself, 65 for 'A'.
                    stringBuilder.Append(Convert.ToChar(ints[i]));
                    linear = ints[i];
                }
                else
                {
                    // Every later value is added to the running sum of the previous values: 1 + 65
                    // = 66, 'B'.
                    stringBuilder.Append(Convert.ToChar(ints[i] + linear));
                    linear = ints[i] + linear;
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Encrypt an Array of INT with an Array of INT, that messes the Numbers by + or -
        /// </summary>
        public static int[] EncryptIntArray(int[] intArray, int[] PasswordArray, bool add)
        {
            int offset = 0;
            // An empty password returns the input unchanged.
            if (PasswordArray.Length == 0) { return intArray; }
            for(int i = 0; i < intArray.Length; i++)
            {
                // The offset advances before it is used, so with a three-value password the
                // indexes run 1, 2, 0, 1, 2, 0; a one-value password always uses index 0.
                if(offset < PasswordArray.Length - 1)
                {
                    offset++;
                }
                else
                {
                    offset = 0;
                }

                if (!add)
                {
                    intArray[i] = intArray[i] - PasswordArray[offset];
                }
                else
                {
                    intArray[i] = intArray[i] + PasswordArray[offset];
                }
            }
            // The input array is modified in place and the same array is returned.
            return intArray;
        }

        /// <summary>
        /// Walks the password indexes in the same order as EncryptIntArray and applies the opposite
        /// sign, so the same password and the same flag value undo it.
        /// </summary>
        public static int[] DecryptIntArray(int[] intArray, int[] PasswordArray, bool added)
        {
            int offset = 0;
            if (PasswordArray.Length == 0) { return intArray; }
            for (int i = 0; i < intArray.Length; i++)
            {
                if (offset < PasswordArray.Length - 1)
                {
                    offset++;
                }
                else
                {
                    offset = 0;
                }

                if (!added)
                {
                    intArray[i] = intArray[i] + PasswordArray[offset];
                }
                else
                {
                    intArray[i] = intArray[i] - PasswordArray[offset];
                }
            }
            return intArray;
        }

        public static string ArrayToString(int[] intArray, string Trennzeichen)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (int i in intArray)
            {
                // Every value, the last included, is followed by the separator.
                stringBuilder.Append(i + Trennzeichen);
            }
            return stringBuilder.ToString();
        }

        public static int[] ReverseArray(int[] intArray)
        {
            // Swaps in place from both ends; for an odd length the middle element stays put.
            for(int i = 0; i < intArray.Length / 2; i++)
            {
                int temp = intArray[i];
                intArray[i] = intArray[(intArray.Length - 1) - i];
                intArray[(intArray.Length - 1) - i] = temp;
            }
            return intArray;
        }

        public static string UnicodeString(int[] bytes)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (int i in bytes)
            {
                // Unlike Convert.ToChar, the cast does not check range, and in an unchecked
                // context it keeps only the low 16 bits, so ENC2.Encrypt can store negative or
                // oversized values.
                stringBuilder.Append((char)i);
            }
            return stringBuilder.ToString();
        }

        public static string StringEncpOne(string str, string trennzeichen, string password)
        {
            int[] ToEncryptArray = GetByteArray(str);
            int[] Password = GetByteArray(password);
            // Subtracts the password values. Example: "AB" with password "abc" uses indexes 1 and
            // 2, giving 65-98 = -33 and 66-99 = -33, so the result is "-33.-33.".
            int[] Encrypted = EncryptIntArray(ToEncryptArray, Password, false);
            return ArrayToString(Encrypted, trennzeichen);
        }

        public static string Decrypt (string str, string trennzeichen, string password)
        {
            // Parses the numbers and adds the password values back: -33+98 = 65 and -33+99 = 66.
            return BytesToString(DecryptIntArray(GetIntArray(str, trennzeichen), GetByteArray(password),false));
        }

        public class ENC1
        {
            public static string StringEncpOne2(string str, int d, string trennzeichen, string password)
            {
                // Every character is first raised by d, then the password values are subtracted.
                int[] ToEncryptArray = GetByteArray(str, d);
                int[] Password = GetByteArray(password);
                int[] Encrypted = EncryptIntArray(ToEncryptArray, Password, false);
                return MyAlgorithms.ArrayToString(Encrypted, trennzeichen);
            }

            public static string Decrypt2(string str, int d, string trennzeichen, string password)
            {
                // Parsing with -d removes the constant, and DecryptIntArray adds the password
                // back: (c + d - p) - d + p = c.
                return BytesToString(DecryptIntArray(GetIntArray(str, trennzeichen, -d), GetByteArray(password), false));
            }

            public static string StringEnc(string str, int d, string trennzeichen, string password, int runden)
            {
                string x = str;
                // Each round encrypts the whole previous output, digits, minus signs and
                // separators included, so the text grows every round. A runden of zero or less
                // returns the input unchanged.
                for(int i = 0; i < runden; i++)
                {
                    x = StringEncpOne2(x, d, trennzeichen, password);
                }
                return x;
            }

            public static string Decrypt(string str, int d, string trennzeichen, string password, int runden)
            {
                string x = str;
                // Must run the same number of rounds as StringEnc to reach the original text.
                for (int i = 0; i < runden; i++)
                {
                    x = Decrypt2(x, d, trennzeichen, password);
                }
                return x;
            }

        }

        public class ENC2
        {
            public static string Encrypt(string str, string passwort)
            {
                // Stores character plus password value as characters, without separators.
                int[] intArray = EncryptIntArray(GetByteArray(str), GetByteArray(passwort), true);
                return UnicodeString(intArray);
            }

            public static string Decrypt(string str, string passwort)
            {
                return BytesToString(DecryptIntArray(str.Select(c => (int)c).ToArray(), GetByteArray(passwort), true).Select(i => i & 0xFFFF).ToArray());
            }
        }
    }
}
