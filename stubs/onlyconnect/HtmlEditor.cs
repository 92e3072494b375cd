// Stand-in for the HtmlEditor control of the third-party "onlyconnect" library (an editor hosting the MSHTML
// editing component, which does not exist under Mono). This one shows the document in a RichTextBox, with
// the formatting of the HTML drawn as fonts, colours, alignment and indents; what the user types goes into
// the HTML source (HtmlDocument), which stays the document's truth, and the commands act on that source.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace onlyconnect {
    public class HtmlEditor : UserControl {
        private readonly RichTextBox box = new RichTextBox();
        private readonly ContextMenu menu;
        private HtmlDocument doc;
        private object document;
        private string shown = "", url;
        private bool rendering, designMode = true;

        public HtmlEditor() {
            box.Dock = DockStyle.Fill;
            box.BorderStyle = BorderStyle.None;
            box.HideSelection = false;
            box.DetectUrls = false;
            box.AcceptsTab = true;
            box.TextChanged += OnBoxTextChanged;
            box.KeyDown += OnBoxKeyDown;
            box.MouseUp += OnBoxMouseUp;
            menu = new ContextMenu(new[] {
                new MenuItem("Cu&t", (s, e) => box.Cut()), new MenuItem("&Copy", (s, e) => box.Copy()),
                new MenuItem("&Paste", (s, e) => box.Paste()), new MenuItem("-"),
                new MenuItem("&Bold", (s, e) => SetSelectionBold()), new MenuItem("&Italic", (s, e) => SetSelectionItalic()),
                new MenuItem("&Underline", (s, e) => Run(Editor.IDM_UNDERLINE, null)) });
            box.ContextMenu = menu;
            Controls.Add(box);
        }

        /// <summary>The document object (null before one is loaded). It is a mshtml.DispHTMLDocument and can be
        /// cast to a caller's IOleCommandTarget declaration (QueryStatus/Exec with OLECMD/OLEVARIANT).</summary>
        public object Document { get { return document; } }

        /// <summary>
        /// This stub's ReadyState only ever reports "uninitialized" before a document is loaded and
        /// "complete" afterwards, because LoadDocument and LoadUrl finish loading before they
        /// return. An MSHTML document instead passes through "loading" and "interactive" before it
        /// reaches "complete", so callers that wait for "complete" never see those earlier states
        /// here.
        /// </summary>
        public string ReadyState { get { return doc == null ? "uninitialized" : "complete"; } }

        public void LoadDocument(string html) {
            doc = new HtmlDocument(this, html);
            document = new DocumentProxy(doc, typeof(mshtml.DispHTMLDocument)).GetTransparentProxy();
            Render(0, 0);
        }

        /// <summary>Loads the document at url (file or web address) read in DocumentEncoding.</summary>
        public void LoadUrl(string url) {
            using (WebClient client = new WebClient()) {
                client.Encoding = new[] { Encoding.Default, Encoding.UTF8, Encoding.Unicode, Encoding.ASCII }[(int)DocumentEncoding];
                LoadDocument(client.DownloadString(url));
            }
            this.url = url;
        }

        public string GetDocumentSource() { return doc == null ? "" : doc.Source; }

        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            if (doc == null) LoadDocument("<html><body></body></html>");
        }

        public ComposeSettings DefaultComposeSettings { get; } = new ComposeSettings();
        public EncodingType DocumentEncoding { get; set; }
        public bool OpenLinksInNewWindow { get; set; }

        /// <summary>In design mode the document is edited; otherwise it is read only and links can be followed.</summary>
        public bool IsDesignMode { get { return designMode; } set { designMode = value; box.ReadOnly = !value; } }

        public bool IsContextMenuEnabled { get { return box.ContextMenu != null; } set { box.ContextMenu = value ? menu : null; } }

        internal int SelStart { get { return box.SelectionStart; } }
        internal int SelLength { get { return box.SelectionLength; } }

        private Style Current() { return doc == null ? new Style() : doc.StyleAt(box.SelectionStart, box.SelectionStart + box.SelectionLength); }

        internal object Run(int command, object argument) {
            if (doc == null) return null;
            Guid group = new Guid(Editor.CGID_MSHTML);
            OLEVARIANT output = new OLEVARIANT();
            doc.Exec(ref group, command, Editor.OLECMDEXECOPT_DONTPROMPTUSER, argument == null ? null : OLEVARIANT.FromManagedObject(argument), output);
            return output.ToManagedObject();
        }

        public void SetSelectionBold() { Run(Editor.IDM_BOLD, null); }
        public void SetSelectionItalic() { Run(Editor.IDM_ITALIC, null); }

        public HorizontalAlignment SelectionAlignment {
            get { return Current().Align; }
            set {
                Run(value == HorizontalAlignment.Center ? Editor.IDM_JUSTIFYCENTER : value == HorizontalAlignment.Right
                    ? Editor.IDM_JUSTIFYRIGHT : Editor.IDM_JUSTIFYLEFT, null);
            }
        }

        public bool SelectionBullets {
            get { return Current().List == "ul"; }
            set { if (value != SelectionBullets) Run(Editor.IDM_UNORDERLIST, null); }
        }

        public bool SelectionNumbering {
            get { return Current().List == "ol"; }
            set { if (value != SelectionNumbering) Run(Editor.IDM_ORDERLIST, null); }
        }

        public Color SelectionForeColor {
            get { return Current().Fore; }
            set { if (!value.IsEmpty) Run(Editor.IDM_FORECOLOR, string.Format("#{0:X2}{1:X2}{2:X2}", value.R, value.G, value.B)); }
        }

        public Color SelectionBackColor {
            get { return Current().Back; }
            set { if (!value.IsEmpty) Run(Editor.IDM_BACKCOLOR, string.Format("#{0:X2}{1:X2}{2:X2}", value.R, value.G, value.B)); }
        }

        /// <summary>The font of the selection; setting it applies its face, size (as HTML size 1-7) and bold, italic, underline.</summary>
        public Font SelectionFont {
            get {
                Style st = Current();
                Font f = BaseFont();
                return new Font(st.Face ?? f.FontFamily.Name, st.Size > 0 ? st.Size : f.SizeInPoints, st.Font);
            }
            set {
                if (value == null || doc == null) return;
                float[] sizes = { 8, 10, 12, 14, 18, 24, 36 };
                int size = Array.FindIndex(sizes, f => f >= value.SizeInPoints) + 1;
                Run(Editor.IDM_FONTNAME, value.FontFamily.Name);
                Run(Editor.IDM_FONTSIZE, size == 0 ? 7 : size);
                Style st = Current();
                if (value.Bold != ((st.Font & FontStyle.Bold) != 0)) Run(Editor.IDM_BOLD, null);
                if (value.Italic != ((st.Font & FontStyle.Italic) != 0)) Run(Editor.IDM_ITALIC, null);
                if (value.Underline != ((st.Font & FontStyle.Underline) != 0)) Run(Editor.IDM_UNDERLINE, null);
            }
        }

        private Font BaseFont() {
            return DefaultComposeSettings.Enabled && DefaultComposeSettings.DefaultFont != null ? DefaultComposeSettings.DefaultFont : Font;
        }

        /// <summary>The shown text as RTF: one group per run of equally formatted characters, one paragraph per line.</summary>
        private string ToRtf(string text, Font baseFont) {
            List<string> faces = new List<string> { baseFont.FontFamily.Name };
            List<Color> colors = new List<Color>();
            StringBuilder body = new StringBuilder();
            for (int i = 0, j; i <= text.Length; i = j) {
                if (i == 0 || text[i - 1] == '\n') {
                    Style ps = i < text.Length ? doc.St[i] : new Style();
                    body.Append(@"\pard").Append(ps.Align == HorizontalAlignment.Center ? @"\qc" : ps.Align == HorizontalAlignment.Right ? @"\qr" : "")
                        .Append(@"\li").Append(ps.Indent * 360).Append(' ');
                }
                if (i == text.Length) break;
                Style st = doc.St[i];
                for (j = i + 1; j < text.Length && doc.St[j] == st && text[j - 1] != '\n'; j++) { }
                string face = st.Face ?? baseFont.FontFamily.Name;
                if (!faces.Contains(face)) faces.Add(face);
                body.Append(@"{\f").Append(faces.IndexOf(face)).Append(@"\fs").Append((int)((st.Size > 0 ? st.Size : baseFont.SizeInPoints) * 2));
                FontStyle fs = baseFont.Style | st.Font;
                if ((fs & FontStyle.Bold) != 0) body.Append(@"\b");
                if ((fs & FontStyle.Italic) != 0) body.Append(@"\i");
                if ((fs & FontStyle.Underline) != 0) body.Append(@"\ul");
                if ((fs & FontStyle.Strikeout) != 0) body.Append(@"\strike");
                foreach (Color c in new[] { st.Fore, st.Back }) {
                    if (c.IsEmpty) continue;
                    if (!colors.Contains(c)) colors.Add(c);
                    body.Append(c == st.Fore ? @"\cf" : @"\highlight").Append(colors.IndexOf(c) + 1);
                }
                body.Append(' ');
                foreach (char c in text.Substring(i, j - i)) {
                    if (c == '\\' || c == '{' || c == '}') body.Append('\\').Append(c);
                    else if (c == '\n') body.Append(@"\par");
                    else if (c == '\t') body.Append(@"\tab ");
                    else if (c > 127) body.Append(@"\u").Append((short)c).Append('?');
                    else body.Append(c);
                }
                body.Append('}');
            }
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl");
            for (int i = 0; i < faces.Count; i++) rtf.Append(@"{\f").Append(i).Append(' ').Append(faces[i]).Append(";}");
            rtf.Append(@"}{\colortbl ;");
            foreach (Color c in colors) rtf.Append(@"\red").Append(c.R).Append(@"\green").Append(c.G).Append(@"\blue").Append(c.B).Append(';');
            return rtf.Append('}').Append(body).Append('}').ToString();
        }

        /// <summary>Shows the document's text with its formatting and selects start..start+length.</summary>
        internal void Render(int start, int length) {
            rendering = true;
            try {
                Font baseFont = BaseFont();
                bool compose = DefaultComposeSettings.Enabled;
                box.BackColor = compose ? DefaultComposeSettings.BackColor : SystemColors.Window;
                box.ForeColor = compose ? DefaultComposeSettings.ForeColor : SystemColors.WindowText;
                box.Font = baseFont;
                string text = doc == null ? "" : doc.Text.ToString();
                box.Select(0, 0);
                box.Clear();
                if (text.Length > 0) box.Rtf = ToRtf(text, baseFont);
                start = Math.Max(0, Math.Min(start, text.Length));
                box.Select(start, Math.Max(0, Math.Min(length, text.Length - start)));
                box.ReadOnly = !designMode;
                shown = box.Text.Replace("\r\n", "\n");
            }
            finally { rendering = false; }
        }

        /// <summary>Carries what the user typed, deleted or pasted into the source.</summary>
        private void OnBoxTextChanged(object sender, EventArgs e) {
            if (rendering || doc == null) return;
            string now = box.Text.Replace("\r\n", "\n");
            int caret = box.SelectionStart, max = Math.Min(now.Length, shown.Length);
            int limit = Math.Max(0, Math.Min(max, caret - Math.Max(0, now.Length - shown.Length)));
            int pre = 0, suf = 0;
            while (pre < limit && now[pre] == shown[pre]) pre++;
            while (suf < max - pre && now[now.Length - 1 - suf] == shown[shown.Length - 1 - suf]) suf++;
            string inserted = now.Substring(pre, now.Length - suf - pre);
            doc.ReplaceDisplay(pre, shown.Length - suf, inserted);
            if (doc.Text.ToString() != now || inserted.Length > 1 || inserted.Contains("\n")) Render(pre + inserted.Length, 0);
            else shown = now;
        }

        private void OnBoxKeyDown(object sender, KeyEventArgs e) {
            if (!e.Control || e.Alt || !designMode) return;
            int command = e.KeyCode == Keys.B ? Editor.IDM_BOLD : e.KeyCode == Keys.I ? Editor.IDM_ITALIC : e.KeyCode == Keys.U ? Editor.IDM_UNDERLINE : 0;
            if (command == 0) return;
            Run(command, null);
            e.Handled = e.SuppressKeyPress = true;
        }

        /// <summary>Outside design mode a click on a link opens it, in the browser or in this editor.</summary>
        private void OnBoxMouseUp(object sender, MouseEventArgs e) {
            if (designMode || doc == null || e.Button != MouseButtons.Left) return;
            int i = box.GetCharIndexFromPosition(e.Location);
            string href = doc.StyleAt(i, i + 1).Href;
            Uri target;
            if (href == null || !(url != null ? Uri.TryCreate(new Uri(url), href, out target) : Uri.TryCreate(href, UriKind.Absolute, out target))) return;
            try {
                if (OpenLinksInNewWindow) Process.Start(target.ToString());
                else LoadUrl(target.ToString());
            }
            catch (Exception x) {
                MessageBox.Show(this, x.Message, target.ToString());
            }
        }
    }
}
