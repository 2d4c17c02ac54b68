using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace calmeno.Controls
{
    /// <summary>
    /// RichTextBox mit Links, die einen Hyperlink und beliebige Daten tragen können.
    /// Die Links werden in einer eigenen Liste geführt (Textbereich, Hyperlink, Daten); ein Klick
    /// auf einen Link löst LinkClicked mit dem Hyperlink (sonst dem Linktext) aus.
    /// </summary>
    public class EnhRichTextBox : RichTextBox
    {
        private class Link
        {
            public int Start;
            public int Length;
            public string Hyperlink;
            public object Data;
        }

        private readonly List<Link> links = new List<Link>();
        private int lastTextLength;
        // Format an der Einfügemarke (leere Auswahl) für den nächsten eingefügten Text
        private Color? insertColor;
        private Font insertFont;

        public EnhRichTextBox()
        {
            // nur die eigenen Links sind Links
            DetectUrls = false;
        }

        public void InsertLink(string text) { InsertLink(text, null, null, SelectionStart); }
        public void InsertLink(string text, int position) { InsertLink(text, null, null, position); }
        public void InsertLink(string text, string hyperlink) { InsertLink(text, hyperlink, null, SelectionStart); }
        public void InsertLink(string text, string hyperlink, int position) { InsertLink(text, hyperlink, null, position); }
        public void InsertLink(string text, object data) { InsertLink(text, null, data, SelectionStart); }

        private void InsertLink(string text, string hyperlink, object data, int position)
        {
            if (string.IsNullOrEmpty(text)) return;
            if (position < 0 || position > TextLength) throw new ArgumentOutOfRangeException("position");

            Color color = SelectionColor;
            Font font = SelectionFont ?? Font;
            Select(position, 0);
            SelectionColor = Color.Blue;
            SelectionFont = new Font(font, font.Style | FontStyle.Underline);
            SelectedText = text;
            links.Add(new Link() { Start = position, Length = text.Length, Hyperlink = hyperlink, Data = data });
            // hinter dem Link geht es im vorigen Format weiter
            Select(position + text.Length, 0);
            SelectionColor = color;
            SelectionFont = font;
        }

        /// <summary>
        /// Farbe und Schrift, die bei leerer Auswahl gesetzt werden, gelten für den danach mit
        /// SelectedText eingefügten Text (wie beim RichEdit von Windows; Mono merkt sie sich nicht,
        /// solange das Fenster nicht angezeigt wird).
        /// </summary>
        public new Color SelectionColor
        {
            get { return SelectionLength == 0 && insertColor.HasValue ? insertColor.Value : base.SelectionColor; }
            set { if (SelectionLength == 0) insertColor = value; base.SelectionColor = value; }
        }

        public new Font SelectionFont
        {
            get { return SelectionLength == 0 && insertFont != null ? insertFont : base.SelectionFont; }
            set { if (SelectionLength == 0) insertFont = value; base.SelectionFont = value; }
        }

        public override string SelectedText
        {
            get { return base.SelectedText; }
            set
            {
                int start = SelectionStart;
                base.SelectedText = value;
                if (string.IsNullOrEmpty(value) || (insertColor == null && insertFont == null)) return;
                Select(start, value.Length);
                if (insertColor.HasValue) base.SelectionColor = insertColor.Value;
                if (insertFont != null) base.SelectionFont = insertFont;
                Select(start + value.Length, 0);
            }
        }

        /// <summary>
        /// Daten des Links an der Zeichenposition, null wenn dort kein Link mit Daten steht.
        /// </summary>
        public object GetLinkData(int charIndex)
        {
            Link link = GetLink(charIndex);
            return link?.Data;
        }

        /// <summary>
        /// Color.Empty setzt die Hintergrundfarbe der Auswahl auf die des Steuerelements zurück.
        /// </summary>
        public void SetSelectionBackColor(Color color)
        {
            SelectionBackColor = color.IsEmpty ? BackColor : color;
        }

        private Link GetLink(int charIndex)
        {
            return links.Find(l => charIndex >= l.Start && charIndex < l.Start + l.Length);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left || SelectionLength > 0) return;
            Link link = GetLink(GetCharIndexFromPosition(e.Location));
            if (link != null)
                OnLinkClicked(new LinkClickedEventArgs(link.Hyperlink ?? Text.Substring(link.Start, link.Length)));
        }

        // Mono gibt beim Anlegen des Fensters allem Text Schrift und Farbe des Steuerelements, wenn
        // diese sich vorher geändert haben (z.B. beim Einfügen in das Elternelement); so bleibt die
        // schon gesetzte Formatierung erhalten.
        protected override void OnFontChanged(EventArgs e) { if (IsHandleCreated) base.OnFontChanged(e); }

        protected override void OnForeColorChanged(EventArgs e) { if (IsHandleCreated) base.OnForeColorChanged(e); }

        protected override void OnTextChanged(EventArgs e)
        {
            // Links hinter einer Änderung rücken mit; der Cursor steht hinter eingefügtem Text
            int delta = TextLength - lastTextLength;
            lastTextLength = TextLength;
            if (TextLength == 0)
            {
                links.Clear();
            }
            else if (delta != 0)
            {
                int position = SelectionStart - Math.Max(delta, 0);
                links.RemoveAll(l => delta < 0 && l.Start >= position && l.Start < position - delta);
                foreach (Link l in links)
                    if (l.Start >= position) l.Start += delta;
            }
            base.OnTextChanged(e);
        }
    }
}
