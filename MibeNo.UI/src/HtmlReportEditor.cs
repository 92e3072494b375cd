/*
 * Adds formatting commands and selection access to the HtmlEditor control for an MSHTML document.
 * Most commands go through ExecCommand, which works in four steps. It casts Document to
 * IOleCommandTargetSimple, wraps the optional argument in an OLEVARIANT, runs the command in the
 * MSHTML command group and converts the output back to a managed object. The wrappers pass
 * checkReadystate true, so they do nothing until ReadyState is "complete". BaseHref, SelectedText
 * and SelectedHtml work on the DOM directly instead.
 */
using System;
using System.Runtime.InteropServices;
using onlyconnect;

namespace MibeNo.UI {
    /// <summary>
    /// This is a HTML editor control that gives the user a convinient way if editing html
    /// </summary>
    public class HtmlReportEditor : HtmlEditor{

        /// <summary>
        /// Command ids used by GetBlockFormats and SetSelectionBlockFormat.
        /// </summary>
        private const int IdmGetBlockFormats = 2233;
        private const int IdmBlockFormat = 2234;

        public HtmlReportEditor() {
            IsContextMenuEnabled = false;
        }
        
        protected object ExecCommand(int iCommand, object argument, bool bPromptUser, bool checkReadystate) {
            return ExecCommand(iCommand, argument, bPromptUser, checkReadystate, false);
        }

        protected object ExecCommand(int iCommand, object argument, bool bPromptUser, bool checkReadystate, bool fixupArrayResult) {
            if (Document == null) {
                return null;
            }

            // A command sent while the page is still loading is dropped, not queued, and the
            // caller gets null.
            if (checkReadystate && ReadyState != "complete") {
                return null;
            }

            IOleCommandTargetSimple iOleCommandTarget = (IOleCommandTargetSimple)Document;
            if (iOleCommandTarget == null) {
                throw new HtmlEditorException("Cannot get COM command target");
            }

            // The IDM_ ids and the constants above are interpreted within this command group.
            Guid guid = new Guid(Editor.CGID_MSHTML);

            int promptUserOption;
            if (bPromptUser) {
                promptUserOption = Editor.OLECMDEXECOPT_PROMPTUSER;
            }
            else {
                promptUserOption = Editor.OLECMDEXECOPT_DONTPROMPTUSER;
            }

            OLEVARIANT input = null;
            if (argument != null) {
                input = OLEVARIANT.FromManagedObject(argument);
            }

            try {
                OLEVARIANT output = new OLEVARIANT();

                // unfortunately it is not clear why in some cases we get back the output as VT_BYREF | VT_ARRAY
                // instead of just VT_ARRAY. We will handle that case specially.
                iOleCommandTarget.Exec(ref guid, iCommand, promptUserOption, input, output);

                if (output == null) {
                    return null;
                }

                // Forces the variant type to VT_ARRAY | VT_BSTR, dropping any VT_BYREF flag, so
                // ToManagedObject yields a string array that GetBlockFormats can cast to string[].
                if (fixupArrayResult) {
                    VarEnum ve = VarEnum.VT_ARRAY | VarEnum.VT_BSTR;
                    output.vt = (short)ve;
                }

                object resultObject = output.ToManagedObject();
                output.Clear();
                return resultObject;
            }
            finally {
                // Runs whether Exec succeeds or throws, so a created input variant is always
                // cleared.
                if (input != null) {
                    input.Clear();
                }
            }
        }

        #region BaseHref
        public string BaseHref {
            get {
                // Returns the href of the first base tag only, or null when there is none or the
                // value is not a string.
                mshtml.IHTMLElementCollection baseTags = ((mshtml.DispHTMLDocument)Document).getElementsByTagName("base");
                foreach (mshtml.IHTMLElement baseTag in baseTags) {
                    return baseTag.getAttribute("href", 0) as string;
                }
                return null;
            }
            set {
                // Updates every base tag; a document without one gets none added.
                mshtml.IHTMLElementCollection baseTags = ((mshtml.DispHTMLDocument)Document).getElementsByTagName("base");
                foreach (mshtml.IHTMLElement baseTag in baseTags) {
                    baseTag.setAttribute("href", value, 0);
                }
            }
        }
        #endregion

        #region GetBlockFormats
        public string[] GetBlockFormats() {
            // Returns null when there is no document or it is not fully loaded.
            string[] result = (string[])ExecCommand(IdmGetBlockFormats, null, false, true, true);
            return result;
        }
        #endregion

        #region SetSelectionBlockFormat
        public void SetSelectionBlockFormat(string formatName) {
            ExecCommand(IdmBlockFormat, formatName, false, true);
        }
        #endregion

        #region SelectedText
        public string SelectedText {
            get {
                // A failure, such as a non-text selection making the cast yield null, returns null
                // instead of throwing.
                try {
                    if (Document == null) {
                        return null;
                    }
                    mshtml.IHTMLTxtRange selection = ((mshtml.DispHTMLDocument)Document).selection.createRange() as mshtml.IHTMLTxtRange;
                    return selection.text;
                }
                catch (Exception) {
                    return null;
                }
            }
            set {
                try {
                    if (Document == null) {
                        return;
                    }
                    mshtml.IHTMLTxtRange selection = ((mshtml.DispHTMLDocument)Document).selection.createRange() as mshtml.IHTMLTxtRange;
                    // Errors are swallowed, so a failed write gives no notice.
                    selection.text = value;
                }
                catch (Exception) {
                }
            }
        }
        #endregion

        #region SelectedHtml
        public string SelectedHtml {
            get {
                // There is no try block here, so exceptions from a missing document or a non-text
                // selection reach the caller.
                mshtml.IHTMLTxtRange selection = ((mshtml.DispHTMLDocument)Document).selection.createRange() as mshtml.IHTMLTxtRange;
                return selection.htmlText;
            }
        }
        #endregion

        #region SelectionEditingCommands
        /// <summary>
        /// Each command below acts on the current selection without prompting, and returns nothing.
        /// </summary>
        public void SetSelectionAlignLeft() {
            ExecCommand(Editor.IDM_JUSTIFYLEFT, null, false, true);
        }

        public void SetSelectionAlignRight() {
            ExecCommand(Editor.IDM_JUSTIFYRIGHT, null, false, true);
        }

        public void SetSelectionAlignCenter() {
            ExecCommand(Editor.IDM_JUSTIFYCENTER, null, false, true);
        }

        public void SetSelectionBulleted() {
            ExecCommand(Editor.IDM_UNORDERLIST, null, false, true);
        }

        public void SetSelectionNumbered() {
            ExecCommand(Editor.IDM_ORDERLIST, null, false, true);
        }

        public void SetSelectionIndent() {
            ExecCommand(Editor.IDM_INDENT, null, false, true);
        }

        public void SetSelectionOutdent() {
            ExecCommand(Editor.IDM_OUTDENT, null, false, true);
        }

        public void SetSelectionUnderline() {
            ExecCommand(Editor.IDM_UNDERLINE, null, false, true);
        }
        #endregion

    }
}
