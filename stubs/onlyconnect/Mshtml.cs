// Stand-in for the parts of the MSHTML interop types (namespace mshtml) that the console's report editor
// reads: the document's elements by tag name, their attributes, and the text range of the selection.
// Implemented by onlyconnect.HtmlDocument over the HTML source the editor holds.
using System.Collections;

namespace mshtml {
    public interface DispHTMLDocument {
        IHTMLElementCollection getElementsByTagName(string v);
        IHTMLSelectionObject selection { get; }
    }

    public interface IHTMLElementCollection : IEnumerable { int length { get; } }

    public interface IHTMLElement {
        object getAttribute(string strAttributeName, int lFlags);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
    }

    public interface IHTMLSelectionObject { object createRange(); }

    public interface IHTMLTxtRange {
        string text { get; set; }
        string htmlText { get; }
    }
}
