/*
 * Wraps an array of AuditorInfo and lists their names.
 */
using MibeNo.Framework;

namespace MibeNo
{
    public class AuditorInfoList
    {
        public AuditorInfoList() { }

        AuditorInfo[] auditorInfos;
        public AuditorInfo[] AuditorInfos
        {
            get { return auditorInfos; }
            set { auditorInfos = value; }
        }

        /// <summary>
        /// Copies each AuditorName in array order, keeping duplicates and nulls; if the array or
        /// any element is null, this throws NullReferenceException.
        /// </summary>
        public string[] GetAuditorNames()
        {
           System.Collections.ArrayList names = new System.Collections.ArrayList();
           for (int i = 0; i < this.auditorInfos.Length; ++i)
           {
               names.Add(this.auditorInfos[i].AuditorName);
           }

           return (string[])names.ToArray(typeof(string));
        }
    }
}
