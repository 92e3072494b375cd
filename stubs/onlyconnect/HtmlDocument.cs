// Stand-in for the MSHTML document behind the third-party "onlyconnect" HTML editor. There is no MSHTML
// under Mono: this class keeps the HTML source as the document's truth, parses it into elements and into
// the text shown in the editor (every shown character remembers the source span it came from), and applies
// the editing commands (IDM ids) to the source: inline formats wrap the selected text in tags, block
// commands rename, wrap or set attributes on the paragraphs of the selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace onlyconnect {
    /// <summary>An element of the source: where its open and close tags are, its parent, and the style inside it.</summary>
    internal sealed class El {
        public string Name, Attrs;
        public int OpenStart, OpenEnd, CloseStart, CloseEnd, Count;
        public bool Void;
        public El Parent; public Style Style;
        public bool Contains(int pos) { return !Void && OpenEnd <= pos && pos <= CloseStart; }
    }

    /// <summary>The formatting of shown text: font, colours, link, paragraph alignment, indent, list and block tag.</summary>
    internal sealed class Style {
        public FontStyle Font; public float Size; public string Face, Href, List, Block;
        public Color Fore = Color.Empty, Back = Color.Empty;
        public HorizontalAlignment Align; public int Indent; public bool Pre, Hidden;
        public Style Copy() { return (Style)MemberwiseClone(); }
    }

    internal sealed class HtmlDocument : mshtml.DispHTMLDocument {
        static readonly Regex TagRx = new Regex(@"<!--[\s\S]*?-->|<![^>]*>|<\?[^>]*>|<(/?)([A-Za-z][A-Za-z0-9]*)((?:[^>""']|""[^""]*""|'[^']*')*)>");
        static readonly Regex AttrRx = new Regex(@"([A-Za-z_:][-A-Za-z0-9_:.]*)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s""'>]+)))?");
        static readonly Regex EntRx = new Regex(@"\G&(#[0-9]+|#[xX][0-9a-fA-F]+|[A-Za-z]+);");
        static readonly string[] Voids = { "br", "hr", "img", "input", "meta", "link", "base", "area", "col", "param", "wbr" };
        static readonly string[] Blocks = { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "pre", "address", "li", "ul", "ol",
            "blockquote", "table", "tr", "center", "hr", "head", "dl", "dt", "dd", "form" };
        static readonly string[] Paras = { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "pre", "address", "li" };
        static readonly string[] Containers = { "html", "body", "td", "th", "blockquote", "li", "div", "center", "form", "dd", "ul", "ol" };
        internal static readonly string[] FormatNames = { "Normal", "Formatted", "Address", "Heading 1", "Heading 2", "Heading 3",
            "Heading 4", "Heading 5", "Heading 6" };
        static readonly string[] FormatTags = { "p", "pre", "address", "h1", "h2", "h3", "h4", "h5", "h6" };
        static readonly float[] FontSizes = { 8, 10, 12, 14, 18, 24, 36 };

        readonly HtmlEditor owner;
        readonly List<Tuple<int, int, string>> edits = new List<Tuple<int, int, string>>();
        static readonly Style Plain = new Style();
        internal string Source = "";
        internal List<El> Elements;
        // The shown text; for each shown character the source span it comes from (S..E), its style and
        // whether deleting it removes that span. Runs are the source's shown text pieces between tags.
        internal StringBuilder Text;
        internal List<int> S, E;
        internal List<Style> St;
        List<bool> Rm;
        List<int[]> Runs;
        List<El> stack;
        int prefixEnd = -1;

        public HtmlDocument(HtmlEditor owner, string html) {
            this.owner = owner;
            SetSource(html);
        }

        int Count { get { return Text.Length; } }
        char Last { get { return Text[Text.Length - 1]; } }

        internal void SetSource(string html) {
            Source = html ?? "";
            Elements = new List<El>(); Text = new StringBuilder(); S = new List<int>(); E = new List<int>();
            St = new List<Style>(); Rm = new List<bool>(); Runs = new List<int[]>(); stack = new List<El>(); prefixEnd = -1;
            int pos = 0;
            foreach (Match m in TagRx.Matches(Source)) {
                AddText(pos, m.Index);
                pos = m.Index + m.Length;
                if (!m.Groups[2].Success) continue;
                string name = m.Groups[2].Value.ToLowerInvariant();
                if (m.Groups[1].Length > 0) {
                    int i = stack.FindLastIndex(x => x.Name == name);
                    if (i < 0) continue;
                    while (stack.Count > i + 1) Pop(m.Index, m.Index);
                    Pop(m.Index, pos);
                    if (Blocks.Contains(name)) Break(m.Index, pos);
                    continue;
                }
                El top = stack.LastOrDefault();
                if (top != null && ((top.Name == "p" && Blocks.Contains(name)) || (top.Name == "li" && name == "li"))) Pop(m.Index, m.Index);
                El el = new El { Name = name, Attrs = m.Groups[3].Value, OpenStart = m.Index, OpenEnd = pos, Parent = stack.LastOrDefault() };
                Elements.Add(el);
                if (Blocks.Contains(name)) { if (Count != prefixEnd) Break(m.Index, pos); }
                else if (name == "br") Add('\n', m.Index, pos, true);
                else if ((name == "td" || name == "th") && Count > 0 && Last != '\n') Add('\t', m.Index, pos, false);
                el.Void = Voids.Contains(name) || el.Attrs.EndsWith("/");
                if (el.Void) { el.CloseStart = el.CloseEnd = pos; continue; }
                el.Style = Derive(Cur(), el);
                stack.Add(el);
                if (name == "li") {
                    El list = stack.LastOrDefault(x => x.Name == "ul" || x.Name == "ol");
                    foreach (char c in list != null && list.Name == "ol" ? (++list.Count) + ". " : "\u2022 ") Add(c, pos, pos, false);
                    prefixEnd = Count;
                }
            }
            AddText(pos, Source.Length);
            while (stack.Count > 0) Pop(Source.Length, Source.Length);
        }

        void Pop(int closeStart, int closeEnd) {
            stack[stack.Count - 1].CloseStart = closeStart; stack[stack.Count - 1].CloseEnd = closeEnd;
            stack.RemoveAt(stack.Count - 1);
        }

        void Break(int s, int e) { if (Count > 0 && Last != '\n') Add('\n', s, e, false); }

        void Add(char c, int s, int e, bool removable) {
            Style st = Cur();
            if (st.Hidden) return;
            Text.Append(c); S.Add(s); E.Add(e); St.Add(st); Rm.Add(removable);
        }

        static bool White(char c) { return c == ' ' || c == '\t' || c == '\n' || c == '\r' || c == '\f'; }

        void AddText(int a, int b) {
            if (a >= b || Cur().Hidden) return;
            Runs.Add(new[] { a, b });
            for (int i = a; i < b;) {
                char c = Source[i]; int j = i + 1;
                if (c == '&') {
                    Match m = EntRx.Match(Source, i);
                    char d = m.Success && i + m.Length <= b ? Entity(m.Groups[1].Value) : '\0';
                    if (d != '\0') { c = d; j = i + m.Length; }
                } else if (White(c) && !Cur().Pre) {
                    while (j < b && White(Source[j])) j++;
                    if (Count == 0 || Last == '\n' || Last == ' ' || Last == '\t') { i = j; continue; }
                    c = ' ';
                } else if (c == '\r') { i = j; continue; }
                Add(c, i, j, true);
                i = j;
            }
        }

        static char Entity(string n) {
            if (n[0] == '#') {
                try { return (char)(n[1] == 'x' || n[1] == 'X' ? Convert.ToInt32(n.Substring(2), 16) : int.Parse(n.Substring(1))); }
                catch (Exception) { return '\0'; }
            }
            // Only these eight names and numeric references are decoded here. MSHTML knows the
            // full set of HTML named entities, so in this stub a reference such as &eacute; stays
            // as literal text, both in the shown text and in Decode.
            int i = Array.IndexOf(new[] { "amp", "lt", "gt", "quot", "apos", "nbsp", "copy", "reg" }, n);
            return i < 0 ? '\0' : "&<>\"'\u00A0\u00A9\u00AE"[i];
        }

        static string Decode(string s) {
            return Regex.Replace(s, "&(#[0-9]+|#[xX][0-9a-fA-F]+|[A-Za-z]+);", m => { char c = Entity(m.Groups[1].Value); return c == '\0' ? m.Value : c.ToString(); });
        }

        internal static string Attr(El el, string name) {
            foreach (Match m in AttrRx.Matches(el.Attrs)) {
                if (!m.Groups[1].Value.Equals(name, StringComparison.OrdinalIgnoreCase)) continue;
                return Decode(m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value);
            }
            return null;
        }

        static string Css(string style, string prop) {
            Match m = Regex.Match(style ?? "", @"(?:^|;)\s*" + prop + @"\s*:\s*([^;]+)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value.Trim() : null;
        }

        static Color ParseColor(string s) {
            try { return string.IsNullOrEmpty(s) ? Color.Empty : ColorTranslator.FromHtml(s.Trim()); }
            catch (Exception) { return Color.Empty; }
        }

        /// <summary>The formatting of text at the current point of the parse, from the open elements.</summary>
        Style Cur() { return stack.Count == 0 ? Plain : stack[stack.Count - 1].Style; }

        /// <summary>The formatting inside el: that of its parent with el's own added.</summary>
        static Style Derive(Style parent, El el) {
            Style s = parent.Copy();
            string n = el.Name;
            switch (n) {
                case "b": case "strong": case "th": s.Font |= FontStyle.Bold; break;
                case "i": case "em": case "cite": case "address": s.Font |= FontStyle.Italic; break;
                case "u": s.Font |= FontStyle.Underline; break;
                case "s": case "strike": case "del": s.Font |= FontStyle.Strikeout; break;
                case "pre": case "tt": case "code": s.Face = "Courier New"; s.Pre |= n == "pre"; break;
                case "ul": case "ol": s.List = n; s.Indent++; break;
                case "blockquote": s.Indent++; break;
                case "center": s.Align = HorizontalAlignment.Center; break;
                case "head": case "title": case "script": case "style": s.Hidden = true; break;
                case "a":
                    s.Href = Attr(el, "href");
                    if (s.Href != null) { s.Font |= FontStyle.Underline; s.Fore = Color.Blue; }
                    break;
                case "font":
                    string face = Attr(el, "face"), size = Attr(el, "size");
                    if (face != null) s.Face = face.Split(',')[0].Trim();
                    if (!ParseColor(Attr(el, "color")).IsEmpty) s.Fore = ParseColor(Attr(el, "color"));
                    int sz;
                    if (size != null && int.TryParse(size, out sz)) s.Size = FontSizes[Math.Max(1, Math.Min(7, size[0] == '+' || size[0] == '-' ? 3 + sz : sz)) - 1];
                    break;
            }
            if (n.Length == 2 && n[0] == 'h' && n[1] >= '1' && n[1] <= '6') { s.Font |= FontStyle.Bold; s.Size = new float[] { 24, 18, 14, 12, 10, 8 }[n[1] - '1']; }
            if (Paras.Contains(n)) s.Block = n;
            string style = Attr(el, "style"), align = Css(style, "text-align") ?? Attr(el, "align");
            if (align != null) s.Align = align.ToLowerInvariant() == "center" ? HorizontalAlignment.Center : align.ToLowerInvariant() == "right" ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            if (style == null) return s;
            if (("" + Css(style, "font-weight")).ToLowerInvariant() == "bold") s.Font |= FontStyle.Bold;
            if (("" + Css(style, "font-style")).ToLowerInvariant() == "italic") s.Font |= FontStyle.Italic;
            if (("" + Css(style, "text-decoration")).ToLowerInvariant().Contains("underline")) s.Font |= FontStyle.Underline;
            if (Css(style, "font-family") != null) s.Face = Css(style, "font-family").Split(',')[0].Trim(' ', '\'', '"');
            if (!ParseColor(Css(style, "color")).IsEmpty) s.Fore = ParseColor(Css(style, "color"));
            if (!ParseColor(Css(style, "background-color")).IsEmpty) s.Back = ParseColor(Css(style, "background-color"));
            return s;
        }

        El Find(string name) { return Elements.FirstOrDefault(x => x.Name == name); }

        int ContentStart() {
            El body = Find("body"), html = Find("html"), head = Find("head");
            return body != null ? body.OpenEnd : head != null ? head.CloseEnd : html != null ? html.OpenEnd : 0;
        }

        int ContentEnd() {
            El body = Find("body"), html = Find("html");
            return body != null ? body.CloseStart : html != null ? html.CloseStart : Source.Length;
        }

        /// <summary>Where text typed at shown position p goes in the source: after the previous character
        /// (keeping its formatting) unless p starts a line.</summary>
        internal int InsertPos(int p) {
            if (Count == 0) return ContentStart();
            if (p > 0 && (p >= Count || Text[p - 1] != '\n')) return E[p - 1];
            return S[p];
        }

        void Range(int p, int q, out int a, out int b) {
            if (q > p && p < Count) { a = S[p]; b = E[Math.Min(q, Count) - 1]; }
            else a = b = InsertPos(p);
        }

        internal Style StyleAt(int p, int q) {
            if (Count == 0) return new Style();
            int i = q > p ? p : p > 0 && Text[Math.Min(p, Count) - 1] != '\n' ? p - 1 : p;
            return St[Math.Max(0, Math.Min(i, Count - 1))];
        }

        El Innermost(int pos, string[] names) { return Elements.LastOrDefault(x => names.Contains(x.Name) && x.Contains(pos)); }

        void Edit(int pos, int remove, string insert) { edits.Add(Tuple.Create(pos, remove, insert)); }

        internal void Apply() {
            StringBuilder sb = new StringBuilder(Source);
            foreach (var e in edits.Select((e, i) => new { e, i }).OrderByDescending(x => x.e.Item1).ThenByDescending(x => x.i))
                sb.Remove(e.e.Item1, e.e.Item2).Insert(e.e.Item1, e.e.Item3);
            edits.Clear();
            SetSource(sb.ToString());
        }

        internal void SetAttr(El el, string name, string value) {
            string tag = Source.Substring(el.OpenStart, el.OpenEnd - el.OpenStart);
            string v = name + "=\"" + value.Replace("&", "&amp;").Replace("\"", "&quot;") + "\"";
            Regex rx = new Regex(@"(?<=\s)" + Regex.Escape(name) + @"(\s*=\s*(""[^""]*""|'[^']*'|[^\s""'>]+))?(?=[\s/>])", RegexOptions.IgnoreCase);
            if (rx.IsMatch(tag)) tag = rx.Replace(tag, v.Replace("$", "$$"), 1);
            else {
                int end = tag.EndsWith("/>") ? tag.Length - 2 : tag.Length - 1;
                tag = tag.Substring(0, end).TrimEnd() + " " + v + tag.Substring(end);
            }
            Edit(el.OpenStart, el.OpenEnd - el.OpenStart, tag);
        }

        void Rename(El el, string tag) {
            Edit(el.OpenStart + 1, el.Name.Length, tag);
            if (el.CloseEnd > el.CloseStart) Edit(el.CloseStart + 2, el.Name.Length, tag);
        }

        void Unwrap(El el) {
            Edit(el.OpenStart, el.OpenEnd - el.OpenStart, "");
            if (el.CloseEnd > el.CloseStart) Edit(el.CloseStart, el.CloseEnd - el.CloseStart, "");
        }

        void Wrap(int s, int e, string tag) { Edit(s, 0, "<" + tag + ">"); Edit(e, 0, "</" + tag + ">"); }

        /// <summary>Replaces the shown text between p and q: removes its characters (tags stay) and
        /// inserts the new text, encoded, at the insertion point.</summary>
        internal void ReplaceDisplay(int p, int q, string text) {
            char prev = p > 0 && p <= Count ? Text[p - 1] : '\n';
            StringBuilder sb = new StringBuilder();
            foreach (char c in (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n')) {
                sb.Append(c == '&' ? "&amp;" : c == '<' ? "&lt;" : c == '>' ? "&gt;" : c == '\n' ? "<br>"
                    : c == '\u00A0' || (c == ' ' && (prev == ' ' || prev == '\n')) ? "&nbsp;" : c.ToString());
                prev = c;
            }
            Edit(InsertPos(p), 0, sb.ToString());
            for (int i = p; i < q && i < Count; i++) if (Rm[i]) Edit(S[i], E[i] - S[i], "");
            Apply();
        }

        /// <summary>The source of the shown range, with the inline tags open at its start reopened and
        /// the tags still open at its end closed.</summary>
        internal string HtmlOf(int p, int q) {
            if (q <= p || p >= Count) return "";
            int a = S[p], b = E[Math.Min(q, Count) - 1];
            List<El> open = Elements.Where(x => x.Contains(a) && x.Name != "html" && x.Name != "body"
                && ((!Blocks.Contains(x.Name) && !Containers.Contains(x.Name)) || x.CloseEnd <= b)).ToList();
            StringBuilder sb = new StringBuilder();
            foreach (El x in open) sb.Append(Source, x.OpenStart, x.OpenEnd - x.OpenStart);
            sb.Append(Source, a, b - a);
            foreach (El x in Elements.Where(x => !x.Void && x.CloseStart >= b && (open.Contains(x) || (x.OpenStart >= a && x.OpenEnd <= b))).Reverse())
                sb.Append("</" + x.Name + ">");
            return sb.ToString();
        }

        /// <summary>Inline format: on a word or selection, removes the format if the text has it (tags
        /// named in names), otherwise wraps each piece of selected text in open/close.</summary>
        void Inline(int p, int q, string open, string close, Func<Style, bool> isOn, params string[] names) {
            if (p == q) {
                while (p > 0 && char.IsLetterOrDigit(Text[p - 1])) p--;
                while (q < Count && char.IsLetterOrDigit(Text[q])) q++;
                if (p == q) return;
            }
            int a, b;
            Range(p, q, out a, out b);
            if (isOn != null && isOn(StyleAt(p, q))) {
                SplitAt(b, names);
                b += SplitAt(a, names);
                foreach (El el in Elements.Where(x => names.Contains(x.Name) && x.OpenEnd >= a && x.CloseStart <= b)) Unwrap(el);
            } else {
                foreach (int[] r in Runs) {
                    int s = Math.Max(r[0], a), e = Math.Min(r[1], b);
                    if (s < e && Source.Substring(s, e - s).Trim().Length > 0) { Edit(s, 0, open); Edit(e, 0, close); }
                }
            }
            Apply();
        }

        /// <summary>Splits the outermost element named in names that holds pos, closing and reopening it
        /// (and the elements inside it that hold pos) there. Returns the length inserted.</summary>
        int SplitAt(int pos, string[] names) {
            El top = Elements.FirstOrDefault(x => names.Contains(x.Name) && x.OpenEnd < pos && pos < x.CloseStart);
            if (top == null) return 0;
            List<El> chain = Elements.Where(x => x.OpenStart >= top.OpenStart && x.Contains(pos)).ToList();
            string m = string.Concat(Enumerable.Reverse(chain).Select(x => "</" + x.Name + ">"))
                + string.Concat(chain.Select(x => Source.Substring(x.OpenStart, x.OpenEnd - x.OpenStart)));
            Edit(pos, 0, m);
            Apply();
            return m.Length;
        }

        /// <summary>The paragraphs of the shown range; loose text without one is first wrapped in a p.</summary>
        List<El> ParaBlocks(int p, int q) {
            List<El> blocks = new List<El>();
            for (int round = 0; round < 3; round++) {
                int a, b;
                Range(p, q, out a, out b);
                List<int> at = Runs.Where(r => a == b ? r[0] <= a && a <= r[1] : r[1] > a && r[0] < b)
                    .Where(r => a == b || Source.Substring(Math.Max(r[0], a), Math.Min(r[1], b) - Math.Max(r[0], a)).Trim().Length > 0)
                    .Select(r => Math.Max(r[0], a)).ToList();
                if (at.Count == 0) at.Add(a);
                blocks.Clear();
                List<int[]> loose = new List<int[]>();
                foreach (int x in at) {
                    El pb = Innermost(x, Paras);
                    if (pb != null) { if (!blocks.Contains(pb)) blocks.Add(pb); continue; }
                    El c = Innermost(x, Containers);
                    int s = c == null ? ContentStart() : c.OpenEnd, e = c == null ? ContentEnd() : c.CloseStart;
                    foreach (El sib in Elements.Where(y => y.Parent == c && Blocks.Contains(y.Name))) {
                        if (sib.CloseEnd <= x && sib.CloseEnd > s) s = sib.CloseEnd;
                        if (sib.OpenStart >= x && sib.OpenStart < e) e = sib.OpenStart;
                    }
                    if (!loose.Any(l => l[0] == s)) loose.Add(new[] { s, e });
                }
                if (loose.Count == 0 || round == 2) break;
                foreach (int[] l in loose) Wrap(l[0], l[1], "p");
                Apply();
            }
            return blocks;
        }

        void Justify(int p, int q, string align) {
            foreach (El el in ParaBlocks(p, q)) SetAttr(el, "align", align);
            Apply();
        }

        void BlockFormat(int p, int q, string name) {
            int i = Array.FindIndex(FormatNames, n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
            string tag = i >= 0 ? FormatTags[i] : name.Trim('<', '>', ' ').ToLowerInvariant();
            if (!FormatTags.Contains(tag) && tag != "div") return;
            foreach (El el in ParaBlocks(p, q)) {
                if (el.Name == "li") Wrap(el.OpenEnd, el.CloseStart, tag);
                else Rename(el, tag);
            }
            Apply();
        }

        void Indent(int p, int q) {
            foreach (El el in ParaBlocks(p, q)) {
                Wrap(el.OpenStart, el.CloseEnd, el.Name != "li" ? "blockquote" : el.Parent != null && el.Parent.Name == "ol" ? "ol" : "ul");
            }
            Apply();
        }

        void Outdent(int p, int q) {
            List<El> targets = new List<El>();
            foreach (El el in ParaBlocks(p, q)) {
                for (El x = el.Parent; x != null; x = x.Parent) {
                    bool nestedList = (x.Name == "ul" || x.Name == "ol") && x.Parent != null && new[] { "ul", "ol", "li" }.Contains(x.Parent.Name);
                    if (x.Name != "blockquote" && !nestedList) continue;
                    if (!targets.Contains(x)) targets.Add(x);
                    break;
                }
            }
            foreach (El x in targets) Unwrap(x);
            Apply();
        }

        void MakeList(int p, int q, string type) {
            List<El> blocks = ParaBlocks(p, q);
            if (blocks.Count > 0 && blocks.All(x => x.Name == "li" && x.Parent != null && (x.Parent.Name == "ul" || x.Parent.Name == "ol"))) {
                List<El> lists = blocks.Select(x => x.Parent).Distinct().ToList();
                if (lists.All(l => l.Name == type)) {
                    foreach (El l in lists) {
                        Unwrap(l);
                        foreach (El li in Elements.Where(x => x.Parent == l && x.Name == "li")) {
                            if (Elements.Any(x => x.Parent == li && Blocks.Contains(x.Name))) Unwrap(li);
                            else Rename(li, "p");
                        }
                    }
                } else {
                    foreach (El l in lists.Where(l => l.Name != type)) Rename(l, type);
                }
            } else {
                List<List<El>> groups = new List<List<El>>();
                foreach (El el in blocks.Where(x => x.Name != "li")) {
                    if (groups.Count == 0 || groups[groups.Count - 1][0].Parent != el.Parent) groups.Add(new List<El>());
                    groups[groups.Count - 1].Add(el);
                }
                foreach (List<El> g in groups) {
                    Edit(g[0].OpenStart, 0, "<" + type + ">");
                    foreach (El el in g) {
                        if (el.Name == "p" || el.Name == "div") Rename(el, "li");
                        else Wrap(el.OpenStart, el.CloseEnd, "li");
                    }
                    Edit(g[g.Count - 1].CloseEnd, 0, "</" + type + ">");
                }
            }
            Apply();
        }

        void Font(int p, int q, string attribute) { Inline(p, q, "<font " + attribute + "\">", "</font>", null); }

        static string HtmlColor(object arg) {
            if (arg is string) return (string)arg;
            Color c = ColorTranslator.FromOle(Convert.ToInt32(arg));
            return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
        }

        static void CheckGroup(Guid group) {
            if (group != new Guid(Editor.CGID_MSHTML)) throw new COMException("Unknown command group", unchecked((int)0x80040104));
        }

        /// <summary>Runs an MSHTML command (IDM id) on the selection. The value commands (font, colours,
        /// block format) with no argument write the selection's current value to pvaOut.</summary>
        public void Exec(ref Guid pguidCmdGroup, int nCmdId, int nCmdExecOpt, OLEVARIANT pvaIn, OLEVARIANT pvaOut) {
            CheckGroup(pguidCmdGroup);
            object arg = pvaIn == null ? null : pvaIn.ToManagedObject();
            int p = Math.Min(owner.SelStart, Count), q = Math.Min(p + owner.SelLength, Count);
            Style st = StyleAt(p, q);
            object result = null;
            bool query = nCmdId == Editor.IDM_GETBLOCKFMTS || (arg == null && (nCmdId == Editor.IDM_FONTNAME || nCmdId == Editor.IDM_FONTSIZE
                || nCmdId == Editor.IDM_FORECOLOR || nCmdId == Editor.IDM_BACKCOLOR || nCmdId == Editor.IDM_BLOCKFMT));
            if (!query && !owner.IsDesignMode) return;
            switch (nCmdId) {
                case Editor.IDM_BOLD: Inline(p, q, "<b>", "</b>", States[nCmdId], "b", "strong"); break;
                case Editor.IDM_ITALIC: Inline(p, q, "<i>", "</i>", States[nCmdId], "i", "em"); break;
                case Editor.IDM_UNDERLINE: Inline(p, q, "<u>", "</u>", States[nCmdId], "u"); break;
                case Editor.IDM_JUSTIFYLEFT: Justify(p, q, "left"); break;
                case Editor.IDM_JUSTIFYCENTER: Justify(p, q, "center"); break;
                case Editor.IDM_JUSTIFYRIGHT: Justify(p, q, "right"); break;
                case Editor.IDM_ORDERLIST: MakeList(p, q, "ol"); break;
                case Editor.IDM_UNORDERLIST: MakeList(p, q, "ul"); break;
                case Editor.IDM_INDENT: Indent(p, q); break;
                case Editor.IDM_OUTDENT: Outdent(p, q); break;
                case Editor.IDM_GETBLOCKFMTS: result = FormatNames.ToArray(); break;
                case Editor.IDM_BLOCKFMT:
                    if (query) result = FormatTags.Contains(st.Block) ? FormatNames[Array.IndexOf(FormatTags, st.Block)] : "Normal";
                    else BlockFormat(p, q, Convert.ToString(arg));
                    break;
                case Editor.IDM_FONTNAME: if (query) result = st.Face; else Font(p, q, "face=\"" + Convert.ToString(arg).Replace("\"", "&quot;")); break;
                case Editor.IDM_FONTSIZE: if (query) result = st.Size > 0 ? Array.FindIndex(FontSizes, f => f >= st.Size) + 1 : 3; else Font(p, q, "size=\"" + Math.Max(1, Math.Min(7, Convert.ToInt32(arg)))); break;
                case Editor.IDM_FORECOLOR: if (query) result = st.Fore.IsEmpty ? (object)null : ColorTranslator.ToOle(st.Fore); else Font(p, q, "color=\"" + HtmlColor(arg)); break;
                case Editor.IDM_BACKCOLOR: if (query) result = st.Back.IsEmpty ? (object)null : ColorTranslator.ToOle(st.Back); else Font(p, q, "style=\"background-color:" + HtmlColor(arg)); break;
                default: throw new COMException("Command not supported", unchecked((int)0x80040100));
            }
            if (pvaOut != null) pvaOut.Set(result);
            if (!query) owner.Render(p, q - p);
        }

        /// <summary>Reports whether a command is supported, enabled (design mode) and latched (on for the selection).</summary>
        public void QueryStatus(ref Guid pguidCmdGroup, int cCmds, OLECMD prgCmds, int pCmdText) {
            CheckGroup(pguidCmdGroup);
            int[] others = { Editor.IDM_INDENT, Editor.IDM_OUTDENT, Editor.IDM_GETBLOCKFMTS, Editor.IDM_BLOCKFMT, Editor.IDM_FONTNAME,
                Editor.IDM_FONTSIZE, Editor.IDM_FORECOLOR, Editor.IDM_BACKCOLOR };
            Func<Style, bool> state;
            // Only the single prgCmds entry is filled in, and cCmds and pCmdText are not read.
            // IOleCommandTarget.QueryStatus, by contrast, fills all cCmds entries of the array and
            // can also return command text.
            bool on = States.TryGetValue(prgCmds.cmdID, out state) && state(StyleAt(owner.SelStart, owner.SelStart + owner.SelLength));
            prgCmds.cmdf = state == null && !others.Contains(prgCmds.cmdID) ? 0
                : Editor.OLECMDF_SUPPORTED | (owner.IsDesignMode ? Editor.OLECMDF_ENABLED : 0) | (on ? Editor.OLECMDF_LATCHED : 0);
        }

        static readonly Dictionary<int, Func<Style, bool>> States = new Dictionary<int, Func<Style, bool>> {
            { Editor.IDM_BOLD, s => (s.Font & FontStyle.Bold) != 0 }, { Editor.IDM_ITALIC, s => (s.Font & FontStyle.Italic) != 0 },
            { Editor.IDM_UNDERLINE, s => (s.Font & FontStyle.Underline) != 0 }, { Editor.IDM_JUSTIFYLEFT, s => s.Align == HorizontalAlignment.Left },
            { Editor.IDM_JUSTIFYCENTER, s => s.Align == HorizontalAlignment.Center }, { Editor.IDM_JUSTIFYRIGHT, s => s.Align == HorizontalAlignment.Right },
            { Editor.IDM_ORDERLIST, s => s.List == "ol" }, { Editor.IDM_UNORDERLIST, s => s.List == "ul" } };

        public mshtml.IHTMLElementCollection getElementsByTagName(string v) {
            // "*" matches no element in this stub, because no parsed element has that name. MSHTML
            // returns every element of the document for it.
            string n = (v ?? "").ToLowerInvariant();
            return new ElementList(Elements.Where(x => x.Name == n).Select((x, i) => new Element(this, n, i)).ToList());
        }

        public mshtml.IHTMLSelectionObject selection { get { return new Selection(this); } }

        internal void Changed() { owner.Render(owner.SelStart, owner.SelLength); }

        sealed class ElementList : mshtml.IHTMLElementCollection {
            readonly List<Element> items;
            public ElementList(List<Element> items) { this.items = items; }
            public int length { get { return items.Count; } }
            public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        }

        /// <summary>An element found by tag name and index, looked up again in the current source on each use.</summary>
        sealed class Element : mshtml.IHTMLElement {
            readonly HtmlDocument doc; readonly string name; readonly int index;
            public Element(HtmlDocument doc, string name, int index) { this.doc = doc; this.name = name; this.index = index; }
            El Find() {
                El el = doc.Elements.Where(x => x.Name == name).ElementAtOrDefault(index);
                if (el == null) throw new InvalidOperationException("The <" + name + "> element is no longer in the document");
                return el;
            }
            /// <summary>
            /// lFlags is not read, so the name is always matched regardless of case. MSHTML matches
            /// case-sensitively when flag 1 is passed.
            /// </summary>
            public object getAttribute(string strAttributeName, int lFlags) { return Attr(Find(), strAttributeName); }
            /// <summary>
            /// lFlags is not read here either. The value is converted to a string and written into
            /// the element's open tag in the source at once, and then the source is parsed again,
            /// whereas MSHTML honours flag 1 as a case-sensitive attribute name.
            /// </summary>
            public void setAttribute(string strAttributeName, object AttributeValue, int lFlags) {
                doc.SetAttr(Find(), strAttributeName, Convert.ToString(AttributeValue));
                doc.Apply();
                doc.Changed();
            }
        }

        sealed class Selection : mshtml.IHTMLSelectionObject {
            readonly HtmlDocument doc;
            public Selection(HtmlDocument doc) { this.doc = doc; }
            /// <summary>
            /// This always gives a text range over the editor's selection. MSHTML gives a control
            /// range instead when an element such as an image is selected.
            /// </summary>
            public object createRange() { return new TxtRange(doc, doc.owner.SelStart, doc.owner.SelStart + doc.owner.SelLength); }
        }

        sealed class TxtRange : mshtml.IHTMLTxtRange {
            readonly HtmlDocument doc; readonly int p, q;
            public TxtRange(HtmlDocument doc, int p, int q) { this.doc = doc; this.p = Math.Min(p, doc.Count); this.q = Math.Min(q, doc.Count); }
            public string text {
                get { return doc.Text.ToString(p, q - p); }
                set {
                    doc.ReplaceDisplay(p, q, value);
                    doc.owner.Render(p + (value ?? "").Length, 0);
                }
            }
            public string htmlText { get { return doc.HtmlOf(p, q); } }
        }
    }
}
