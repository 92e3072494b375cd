/*
 * Fetches bytes through the inherited GET command, deserializes them as XML into the configured
 * type, and returns that object from Run.
 */
using System;
using System.IO;

using MibeNo.Foundation;

namespace MibeNo.Foundation
{
    public class DeserializeXmlDataScriptCommand 
        : WebClientGetCommand
    {
        private Type typeToDeserialize;
		public override object Run(RuntimeVariables variables)
		{
            // base.Run executes synchronously and leaves the downloaded byte array in Result.
            byte[] result = (byte[]) base.Run(variables);
            return Xml.Deserialize(new MemoryStream(result), typeToDeserialize);
		}

		public System.Type TypeToDeserialize
		{
			get { return typeToDeserialize; }
			set { typeToDeserialize = value; } 
		}
        
        public DeserializeXmlDataScriptCommand(string displayName, string urlFormat, Type typeToDeserialize)
            : base(displayName, urlFormat)
        {
            this.typeToDeserialize = typeToDeserialize;
        }
    }
}
