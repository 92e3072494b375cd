/*
 * Host subtype holding a settable path and an exception, with no checks on either.
 */
using System;

namespace MibeNo.Foundation
{
	public class BadHost : Host
	{
		string path;
		Exception exception;
		public string Path
		{
			get {return path;}
			set {path = value;}
		}
		public Exception Exception
		{
			get {return exception;}
			set {exception = value;}
		}
	}
}
