/*
 * Auditor whose Audit writes nothing, exposed as one shared static instance through Default.
 * AuditorManager registers that instance under the name favicon. Its AuditorInfo has the name
 * null, no container name and a true final flag.
 */
using System.Collections.Specialized;
using System.IO;
using System.Xml.Serialization;

using Framework = MibeNo.Framework;
using Foundation = MibeNo.Foundation;

namespace MibeNo.Auditing 
{
    public class NullAuditor : AuditorBase 
    {
        public override void Audit(Stream output, NameValueCollection parameters) 
        {
            return;
        }

        public override Framework.AuditorInfo AuditorInfo
        {
            get 
            {
                return new Framework.AuditorInfo("null",
                                                 this.GetType().AssemblyQualifiedName, 
                                                 ContentType,
                                                 null,
                                                 true
                           );
            }
        }

        static NullAuditor na = new NullAuditor();
        public static NullAuditor Default 
        {
            get { return na; }
        }
    }
}
