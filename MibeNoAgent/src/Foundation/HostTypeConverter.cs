/*
 * Converts a Host to its host name; any other value goes to StringConverter, which accepts strings
 * and rejects other types.
 */
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Net.Sockets;

using MibeNo.Foundation;
using MibeNo.Framework;

namespace MibeNo.Foundation 
{
	[TypeConverter(typeof(Host))]
	public class HostTypeConverter : StringConverter
	{
    public override object ConvertFrom(ITypeDescriptorContext context,
      CultureInfo culture, object value)
    {
      Host host = value as Host;
      if (host != null)
      {
        return host.HostName;
      }
      return base.ConvertFrom(context, culture, value);
    }
	}
}
