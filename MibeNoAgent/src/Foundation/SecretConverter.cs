using System;
using System.Security.Cryptography;
using System.ComponentModel;

namespace MibeNo.Foundation
{
	/// <summary>
	/// Convert Secret into string instead of to an expression or resource, for use by PropertyGrid
	/// </summary>
	public class SecretConverter : StringConverter
	{
		/// <summary>
		/// Shared by every converter instance and must be set before any conversion, or encrypting
		/// and decrypting fail.
		/// </summary>
		public static RSA Key;

		private Secret MakeSecret(string text)
		{
			Secret secret = new Secret();
			secret.EncryptValue(Key, text);
			return secret;
		}

		private string MakePlain(Secret secret)
		{
			return secret.DecryptValueToString(Key);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Return true if the type passed in is a string or a Secret
			return sourceType == typeof(string) || sourceType == typeof(Secret);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Return true if the type passed in is a string or a Secret
			return destinationType == typeof(string) || destinationType == typeof(Secret);
		}

		public override object ConvertFrom(ITypeDescriptorContext context,
											System.Globalization.CultureInfo culture, object value)
		{
			if (value == null)
			{
				return null;
			}

			// Return the decrypted clear text of a Secret
			else if (value is Secret)
			{
				return MakePlain((Secret)value);
			}

			// Return a new Secret based on a string value to be encrypted
			else if (value is string)
			{
				return MakeSecret((string)value);
			}

			// Types other than string or Secret yield null instead of throwing.
			return null;
		}

		// Convert object to another
		public override object ConvertTo(ITypeDescriptorContext context,
							  System.Globalization.CultureInfo culture, object value,
											 Type destinationType)
		{

			// Null converts to null in both directions rather than to an empty string or empty
			// Secret.
			if (value == null)
			{
				return null;
			}

			// Return the decrypted clear text of a Secret
			if (destinationType == typeof(string))
			{
				// Casts are unchecked, so a value of the wrong type throws InvalidCastException
				// instead of returning null.
				return MakePlain((Secret)value);
			}
			// Return a new Secret from a String
			else if (destinationType == typeof(Secret))
			{
				return MakeSecret((string)value);
			}

			return null;
		}
	}
}
