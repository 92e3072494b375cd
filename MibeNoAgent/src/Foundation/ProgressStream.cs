/*
 * Wraps a stream and counts bytes as they are read, raising Progress with a text summary plus the
 * current and total counts. Read builds the text, then OnProgress thins the events down to roughly
 * TargetProgressSteps across the known total. Reading Length stores the inner stream's length as
 * KnownLength, which supplies the total when nobody set it.
 */
using System;
using System.IO;

using MibeNo.Framework;

namespace MibeNo.Foundation
{
	public class ProgressStream : StreamWrapper, IProgressSource
	{
		private long knownLength = -1;
		private int bytesRead = -1;
		private string displayName;

		public long KnownLength
		{
			get{return knownLength;}
			set{knownLength=value;}
		}

		public event EventHandler Progress;

		public ProgressStream(String displayName, System.IO.Stream innerStream) : base(innerStream)
		{
			this.displayName = displayName;
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			int nRead = base.Read (buffer, offset, count);
			bytesRead += nRead;

			if(Progress != null)
			{
				string data = bytesRead.ToString();
				if(knownLength>-1)
				{
					data = String.Format("{0} of {1}",bytesRead,knownLength);
					// If either count is above one million, a percentage replaces the raw counts.
					// For example, 500000 read of 2000000 gives "25.0 %", while 400 of 800 stays
					// "400 of 800".
					if(bytesRead>1000000 || knownLength>1000000)
					{
						data = String.Format("{0:0.0} %", 100.0f * bytesRead / knownLength);
					}
				}


				OnProgress(new ProgressEventArgs(displayName, data, bytesRead, knownLength));
			}
			return nRead;
		}

		int targetProgressSteps = 1000;
		public int TargetProgressSteps
		{
			get{return targetProgressSteps;}
			set{targetProgressSteps=value;}
		}

		protected virtual void OnProgress(EventArgs e)
		{
			ProgressEventArgs args = e as ProgressEventArgs;
			if(args == null) return;

			if(targetProgressSteps!=0)
			{
				// An event passes only when the position falls in the first tenth of a step. For
				// example, a total of 100000 with 1000 steps gives a step of 100, so Current 4205
				// (remainder 5) fires but 4250 (remainder 50) does not.
				int stepBytes = (int)args.Total / TargetProgressSteps;
				if(stepBytes>0)
				{
					int remainder = (int)args.Current % stepBytes;

					if(remainder<stepBytes/10)
					{
						Progress(this, e);
					}
				}
			}
		}




		public override void Write(byte[] buffer, int offset, int count)
		{
			base.Write (buffer, offset, count);
		}

		public override long Length
		{
			get
			{
				long length = base.Length;
				// KnownLength takes the inner length only if it is not smaller than the bytes
				// already read.
				if(length >= bytesRead)
				{
					knownLength = length;
				}
				return length;
			}
		}



	}
}
