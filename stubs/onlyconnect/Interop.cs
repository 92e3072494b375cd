// Stand-in for the command plumbing of the third-party "onlyconnect" HTML editor: the MSHTML command ids
// (values of the Windows SDK header mshtmcid.h), the OLE variant and command-status types the callers pass,
// and a proxy that lets the managed document be cast to an IOleCommandTarget-shaped interface declared
// elsewhere (there is no COM under Mono: the cast is answered by matching the interface's methods).
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace onlyconnect {
    public static class Editor {
        public const string CGID_MSHTML = "DE4BA900-59CA-11CF-9592-444553540000";
        public const int OLECMDEXECOPT_DODEFAULT = 0, OLECMDEXECOPT_PROMPTUSER = 1, OLECMDEXECOPT_DONTPROMPTUSER = 2;
        public const int OLECMDF_SUPPORTED = 1, OLECMDF_ENABLED = 2, OLECMDF_LATCHED = 4;
        public const int IDM_FONTNAME = 18, IDM_FONTSIZE = 19, IDM_BACKCOLOR = 51, IDM_BOLD = 52, IDM_FORECOLOR = 55,
            IDM_ITALIC = 56, IDM_JUSTIFYCENTER = 57, IDM_JUSTIFYLEFT = 59, IDM_JUSTIFYRIGHT = 60, IDM_UNDERLINE = 63,
            IDM_INDENT = 2186, IDM_OUTDENT = 2187, IDM_ORDERLIST = 2210, IDM_UNORDERLIST = 2211,
            IDM_GETBLOCKFMTS = 2233, IDM_BLOCKFMT = 2234;
    }

    public enum EncodingType { WindowsCurrent, UTF8, Unicode, ASCII }

    public class HtmlEditorException : Exception { public HtmlEditorException(string message) : base(message) { } }

    /// <summary>Font and colours a document is shown with when Enabled.</summary>
    public class ComposeSettings {
        public bool Enabled { get; set; }
        public Font DefaultFont { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public Color ForeColor { get; set; } = Color.Black;
    }

    /// <summary>One command and its status flags, as queried through QueryStatus.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class OLECMD {
        public int cmdID;
        public int cmdf;
    }

    /// <summary>A variant argument or result of a command: its VARTYPE in vt and the managed value.</summary>
    public class OLEVARIANT {
        public short vt;
        private object value;

        public static OLEVARIANT FromManagedObject(object o) {
            OLEVARIANT v = new OLEVARIANT();
            v.Set(o);
            return v;
        }

        internal void Set(object o) {
            value = o;
            VarEnum t = o == null ? VarEnum.VT_EMPTY : o is string ? VarEnum.VT_BSTR : o is bool ? VarEnum.VT_BOOL
                : o is int ? VarEnum.VT_I4 : o is string[] ? VarEnum.VT_ARRAY | VarEnum.VT_BSTR : VarEnum.VT_VARIANT;
            vt = (short)t;
        }

        public object ToManagedObject() {
            if (value == null) return null;
            switch ((VarEnum)vt) {
                case VarEnum.VT_EMPTY: case VarEnum.VT_NULL: return null;
                case VarEnum.VT_BSTR: return Convert.ToString(value);
                case VarEnum.VT_I4: return Convert.ToInt32(value);
                case VarEnum.VT_BOOL: return Convert.ToBoolean(value);
                case VarEnum.VT_ARRAY | VarEnum.VT_BSTR:
                    IEnumerable items = value as IEnumerable;
                    return items == null || value is string ? new[] { Convert.ToString(value) } : items.Cast<object>().Select(Convert.ToString).ToArray();
                default: return value;
            }
        }

        public void Clear() {
            vt = (short)VarEnum.VT_EMPTY;
            value = null;
        }
    }

    /// <summary>
    /// The object handed out as HtmlEditor.Document. It is the document itself for its own interfaces and
    /// can also be cast to any interface whose methods the document has by name and parameter types (such
    /// as a caller's own IOleCommandTarget declaration); calls are forwarded to those methods.
    /// </summary>
    internal sealed class DocumentProxy : RealProxy, IRemotingTypeInfo {
        private readonly object target;

        public DocumentProxy(object target, Type shown) : base(shown) { this.target = target; }

        public string TypeName { get; set; }

        public bool CanCastTo(Type type, object o) {
            return type.IsInstanceOfType(target) || (type.IsInterface && type.GetMethods().All(m => Find(m) != null));
        }

        private MethodInfo Find(MethodInfo m) {
            if (m.DeclaringType.IsInstanceOfType(target)) return m;
            return target.GetType().GetMethod(m.Name, m.GetParameters().Select(p => p.ParameterType).ToArray());
        }

        public override IMessage Invoke(IMessage msg) {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object[] args = call.Args;
            try {
                object result = Find((MethodInfo)call.MethodBase).Invoke(target, args);
                return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
            }
            catch (TargetInvocationException e) {
                return new ReturnMessage(e.InnerException, call);
            }
        }
    }
}
