using System;
using System.Net;

namespace MibeNo.Foundation.Net
{
	/// <summary>
	/// An IPv4 network written "a.b.c.d/nn"; an address without "/nn" is a network of one.
	/// </summary>
	public class NetworkMask
	{
		private uint network;
		private uint mask;

		public static NetworkMask Parse(string value)
		{
			string[] parts = value.Trim().Split('/');
			int bits = parts.Length > 1 ? Convert.ToInt32(parts[1]) : 32;
			if (bits < 0 || bits > 32)
			{
				throw new FormatException("Bad network mask length in " + value);
			}
			NetworkMask result = new NetworkMask();
			result.mask = bits == 0 ? 0 : uint.MaxValue << (32 - bits);
			result.network = ToUInt32(IPAddress.Parse(parts[0])) & result.mask;
			return result;
		}

		/// <summary>
		/// True when the address lies in this network.
		/// </summary>
		public bool Contains(IPAddress address)
		{
			if (address.IsIPv4MappedToIPv6)
			{
				address = address.MapToIPv4();
			}
			return (ToUInt32(address) & mask) == network;
		}

		private static uint ToUInt32(IPAddress address)
		{
			byte[] b = address.GetAddressBytes();
			if (b.Length != 4)
			{
				throw new FormatException(address + " is not an IPv4 address");
			}
			return ((uint) b[0] << 24) | ((uint) b[1] << 16) | ((uint) b[2] << 8) | b[3];
		}
	}
}
