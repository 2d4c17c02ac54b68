/*
 * Extends TreeView with owner-drawn nodes, separator rows, Ctrl+mouse-wheel zoom, and loading of
 * nodes from a hash-indented menu file or an INI file. A node whose text equals SEPARATOR is drawn
 * as a gray line and is skipped by clicks, double-clicks and keyboard selection. OnKeyDown and
 * OnKeyUp record arrow and Ctrl state in fields that OnBeforeSelect and OnMouseWheel read later.
 * Loaded nodes get fonts at the unzoomed size and OnDrawNode scales them by _ZoomFactor at paint
 * time, while the ZoomFactor setter rescales the control's own Font. cc_LoadMen also collects '@'
 * lines into a command list that cc_GetMenCommands returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace cc_interface
{
    public class NorvidexTreeView : TreeView
    {
        /// <summary>
        /// Turning the mode on also sets full-row select, hides lines and keeps the selection
        /// visible; turning it off restores only the draw mode and leaves those three settings as
        /// they are.
        /// </summary>
        public bool cc_DrawSpecialNorvidexMode
        {
            get
            {
                return DrawMode == TreeViewDrawMode.OwnerDrawText;
            }
            set
            {
                if (value)
                {
                    DrawMode = TreeViewDrawMode.OwnerDrawText;
                    FullRowSelect = true;
                    ShowLines = false;
                    HideSelection = false;
                }
                else
                {
                    DrawMode = TreeViewDrawMode.Normal;
                }
            }
        }



        /// <summary>
        /// Text that marks a node as a separator; every handler below compares node text with it by
        /// value.
        /// </summary>
        readonly string SEPARATOR = "\0_\0";
        /// <summary>
        /// Set by OnKeyDown to record whether the latest key was Down or Up, so OnBeforeSelect
        /// knows which way to skip past a separator.
        /// </summary>
        private bool KeyPress_Node_MoveUp, KeyPress_Node_MoveDown;
        /// <summary>
        /// True only when Ctrl is the sole modifier of the latest key event; Ctrl with Shift or Alt
        /// leaves it false, which turns off wheel zoom.
        /// </summary>
        bool ControlPressed;

        /// <summary>
        /// Current zoom multiplier, 1 meaning unzoomed; the control Font already includes it, while
        /// node fonts have it applied at draw time.
        /// </summary>
        float _ZoomFactor = 1f;
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.Modifiers == Keys.Control)
            {
                ControlPressed = true;
            }
            else
            {
                ControlPressed = false;
            }
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Down)
            {
                KeyPress_Node_MoveDown = true;
            }
            else
            {
                KeyPress_Node_MoveDown = false;
            }

            if (e.KeyCode == Keys.Up)
            {
                KeyPress_Node_MoveUp = true;
            }
            else
            {
                KeyPress_Node_MoveUp = false;
            }

            if (e.Modifiers == Keys.Control)
            {
                ControlPressed = true;
            }
            else
            {
                ControlPressed = false;
            }
        }

        /// <summary>
        /// Separators swallow clicks, so NodeMouseClick subscribers never see them.
        /// </summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Text != SEPARATOR)
            {
                base.OnNodeMouseClick(e);
            }
        }
        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Text != SEPARATOR)
            {
                base.OnNodeMouseDoubleClick(e);
            }
        }

        /// <summary>
        /// Walks forward past any run of separators; returns null when only separators or nothing
        /// follow.
        /// </summary>
        TreeNode NextVisibleNode_NotSeparator(TreeNode node)
        {
            TreeNode nextNode = node.NextVisibleNode;
            while (nextNode != null && nextNode.Text == SEPARATOR)
            {
                nextNode = nextNode.NextVisibleNode;
            }
            return nextNode;
        }

        TreeNode PrevVisibleNode_NotSeparator(TreeNode node)
        {
            TreeNode prevNode = node.PrevVisibleNode;
            while (prevNode != null && prevNode.Text == SEPARATOR)
            {
                prevNode = prevNode.PrevVisibleNode;
            }

            return prevNode;
        }
        /// <summary>
        /// A separator can never become selected. If an arrow key moved onto one, selection jumps
        /// to the nearest non-separator in the same direction; any other selection of a separator
        /// is simply cancelled.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            if (e.Node.Text == SEPARATOR)
            {
                e.Cancel = true;
                if (e.Action == TreeViewAction.ByKeyboard && KeyPress_Node_MoveDown && e.Node.NextVisibleNode != null)
                {
                    SelectedNode = NextVisibleNode_NotSeparator(e.Node);
                }
                if (e.Action == TreeViewAction.ByKeyboard && KeyPress_Node_MoveUp && e.Node.PrevVisibleNode != null)
                {
                    SelectedNode = PrevVisibleNode_NotSeparator(e.Node);
                }
                return;
            }
            base.OnBeforeSelect(e);
        }

        public NorvidexTreeView()
        {
            this.cc_DrawSpecialNorvidexMode = true;
            // The list must exist before any cc_LoadMen call appends to it.
            commands = new List<string>();
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = false;

            //Node Font
            Font nodeFont = e.Node.NodeFont != null ? e.Node.NodeFont : this.Font;
            Font fontTemp = new Font(nodeFont.FontFamily, nodeFont.Size, nodeFont.Style);
            // Nodes without their own font use the control Font, which the ZoomFactor setter has
            // already scaled, so only NodeFont sizes are multiplied here; this is why loaded nodes
            // carry unzoomed fonts.
            if(e.Node.NodeFont != null) {
                fontTemp = new Font(nodeFont.FontFamily, nodeFont.Size * _ZoomFactor, nodeFont.Style);
            }
            Rectangle bounds = e.Bounds;

            //Node Fore Color
            Color foreColor = e.Node.ForeColor;
            // Color.Empty means the node has no color of its own, so the tree's ForeColor is used.
            if (foreColor == Color.Empty)
            {
                foreColor = e.Node.TreeView.ForeColor;
            }

            // A separator is a gray horizontal line through the row's vertical middle, from the
            // node's indent to the control's right edge.
            if (e.Node.Text == SEPARATOR)
            {
                e.Graphics.DrawLine(Pens.Gray, new Point(bounds.X, bounds.Y + bounds.Height / 2), new Point(this.Width, bounds.Y + bounds.Height / 2));
                return;
            }
            string NodeText = e.Node.Text;
            if (nodeFont.Style == FontStyle.Bold || _ZoomFactor != 1f)
            {
                // The bounds are remeasured because bold or zoomed text can be wider than the
                // bounds the tree computed.
                bounds.Width = TextRenderer.MeasureText(NodeText, fontTemp).Width;
            }
            Rectangle newBounds = bounds;

            // The node's back color is painted only when it has one; otherwise the tree background
            // shows through.
            if (e.Node.BackColor != Color.Empty)
            {
                e.Graphics.FillRectangle(new SolidBrush(e.Node.BackColor), newBounds);
            }

            //Draw default item
            TextRenderer.DrawText(e.Graphics, NodeText, fontTemp, new Rectangle(bounds.X, bounds.Y + 1, bounds.Width, bounds.Height), foreColor);
            // A selected or focused node gets a diagonal gradient from cc_constants.norvidexRed
            // toward black over the plain text drawn above, then its text again with a one-pixel
            // black shadow under HighlightText.
            if ((e.State & TreeNodeStates.Focused) != 0 || (e.State & TreeNodeStates.Selected) != 0)
            {
                foreColor = SystemColors.HighlightText;
                //Grayscale Image
                byte nGrayScale = 255;
                // When the tree has lost focus but keeps its selection visible, the gradient ends
                // in a mostly transparent black (alpha 64) instead of opaque black (alpha 255).
                if (!this.Focused && !HideSelection)
                {
                    nGrayScale = 64;
                }

                System.Drawing.Drawing2D.LinearGradientBrush grdBrush = new System.Drawing.Drawing2D.LinearGradientBrush(newBounds, cc_constants.norvidexRed, Color.FromArgb(nGrayScale, 0, 0, 0), System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
                e.Graphics.FillRectangle(grdBrush, newBounds);
                ControlPaint.DrawFocusRectangle(e.Graphics, newBounds);

                TextRenderer.DrawText(e.Graphics, NodeText, fontTemp, new Rectangle(bounds.X + 1, bounds.Y + 2, bounds.Width, bounds.Height), Color.Black, Color.Transparent);
                TextRenderer.DrawText(e.Graphics, NodeText, fontTemp, new Rectangle(bounds.X, bounds.Y + 1, bounds.Width, bounds.Height), foreColor, Color.Transparent);
            }
        }

        /// <summary>
        /// The setter recovers the unzoomed font size by dividing by the old factor, then
        /// multiplies by the new one: a 10pt font at 1.0 set to 1.2 becomes 12pt, and going back to
        /// 1.0 gives 12 / 1.2 = 10pt. A value of 0 resets the factor to 1.
        /// </summary>
        public float ZoomFactor
        {
            get
            {
                return this._ZoomFactor;
            }

            set
            {
                float prev_ZoomFactor = this._ZoomFactor;
                if (value == 0)
                {
                    this._ZoomFactor = 1f;
                }
                else
                {
                    this._ZoomFactor = value;
                }
                float newSize = this.Font.Size / prev_ZoomFactor;

                this.Font = new Font(this.Font.FontFamily, newSize * this._ZoomFactor, this.Font.Style);
                this.Refresh();

            }
        }
        /// <summary>
        /// Ctrl with wheel up adds 0.1 to the zoom; wheel down subtracts 0.1 until the factor is
        /// below 0.2, after which it is held at 0.1, so the wheel never hands the setter a zero.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (ControlPressed)
            {
                if (e.Delta > 0)
                {
                    this.ZoomFactor += 0.1f;
                }
                if (e.Delta < 0)
                {
                    if (this.ZoomFactor >= 0.2f)
                    {
                        this.ZoomFactor -= 0.1f;
                    }
                    else
                    {
                        this.ZoomFactor = 0.1f;
                    }
                }
            }
        }

        /// <summary>
        /// Text of each '@' line read by cc_LoadMen, in file order; it builds up across loads until
        /// cc_ClearMenCommands replaces the list.
        /// </summary>
        List<string> commands;

        /// <summary>
        /// Returns a new array, so callers cannot change the stored list through it.
        /// </summary>
        public string[] cc_GetMenCommands()
        {
            return commands.ToArray();
        }
        public void cc_ClearMenCommands()
        {
            commands = new List<string>();
        }
        
        /// <summary>
        /// The shorter overloads all read the file as UTF-7 and leave unspecified colors as
        /// Color.Empty, meaning the node falls back to the tree's colors when drawn.
        /// </summary>
        public void cc_LoadMen(string menFile, Color foreColor) {
            cc_LoadMen(menFile, Encoding.UTF7, FontStyle.Regular, foreColor, Color.Empty);
        }
        public void cc_LoadMen(string menFile, Color foreColor, Color backColor) {
            cc_LoadMen(menFile, Encoding.UTF7, FontStyle.Regular, foreColor, backColor);
        }
        public void cc_LoadMen(string menFile, FontStyle fontStyle) {
            cc_LoadMen(menFile, Encoding.UTF7, fontStyle, Color.Empty, Color.Empty);
        }
        public void cc_LoadMen(string menFile) {
            cc_LoadMen(menFile, Encoding.UTF7, FontStyle.Regular, Color.Empty, Color.Empty);
        }

        /// <summary>
        /// Reads the whole file, splits it on Environment.NewLine and adds one node per entry line.
        /// Blank lines and lines starting with '//' are skipped, '@' lines become commands, and
        /// text after an inline '//' is dropped. Leading '#' signs set the nesting, a line ending
        /// in '-' becomes a separator, and text after a later '#' is stored in the node's Tag as
        /// its custom code.
        /// </summary>
        public void cc_LoadMen(string menFile, Encoding encoding, FontStyle fontStyle, Color foreColor, Color backColor)
        {
            // Node fonts use the unzoomed size because OnDrawNode multiplies NodeFont sizes by the
            // zoom factor.
            Font newFont = new Font(this.Font.FontFamily, this.Font.Size / this._ZoomFactor, fontStyle);

            string[] MenContents = System.IO.File.ReadAllText(menFile, encoding).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

            // Parsing starts at TopNode, the first visible node, which is null in an empty tree; a
            // null lastParent sends the first entry to the top level.
            TreeNode lastParent = TopNode;
            TreeNode lastNode = TopNode;
            int lastLevel = 1;
            foreach (string readString in MenContents)
            {
                string str = readString.Trim();
                if (!string.IsNullOrEmpty(str))
                {
                    if (str.StartsWith("//"))
                    {
                        continue;
                    }
                    // '@'-Convention for special Commands
                    if (str.StartsWith("@"))
                    {
                        // Keeps the text between the first and second '@': "@RUN@x" and "@RUN"
                        // both give "RUN".
                        commands.Add(str.Split(new char[] { '@' })[1]);
                    }
                    else
                    {
                        string customCode = "";
                        if (str.Contains("//")) {
                            int index = str.IndexOf("//");
                            string customRemark = str.Substring(index);
                            str = str.Substring(0, index);
                            // A line that held only an inline comment is skipped like a comment
                            // line.
                            if (str.Trim() == "") {
                                continue;
                            }
                        }

                        // All the menu entries begin with a hash-sign. The number of hashes tells us
                        // the menu's nested depth. Eg. "##Cadcam" is nested into "#HEAT TREATING".
                        string value = str;
                        // Splitting off the custom code if there is one
                        if (str.TrimStart('#').Contains('#') && !str.EndsWith("-"))
                        {
                            // Example: "##Cadcam#C12" gives the code "C12" and the value
                            // "##Cadcam#", whose trailing '#' is then removed to leave "##Cadcam".
                            // A line ending in '#' gives an empty code and loses only that
                            // trailing '#'.
                            customCode = str.Split(new char[] { '#' }).Last();
                            if (customCode != string.Empty)
                            {
                                // Only the code at the end is cut off; the caption stays whole.
                                value = str.Substring(0, str.Length - customCode.Length);
                            }

                            if (value.EndsWith("#"))
                            {
                                value = value.Substring(0, value.Length - 1);
                            }
                        }

                        TreeNode newNode = new TreeNode();
                        // Leading hashes are dropped for display; the custom code, possibly empty,
                        // goes to Tag.
                        newNode.Text = value.TrimStart(new char[] { '#' });
                        newNode.Tag = customCode;
                        newNode.NodeFont = newFont;
                        newNode.ForeColor = foreColor;
                        newNode.BackColor = backColor;

                        bool isSeparator = false;

                        // Any line ending in '-' becomes a separator, whatever text comes before
                        // it.
                        if (value.EndsWith("-"))
                        {
                            newNode.Text = SEPARATOR;
                            isSeparator = true;
                        }


                        // The level is the hash count plus one, since splitting "##Cadcam" gives
                        // "", "" and "Cadcam"; a separator with no '#' takes the level of the last
                        // real entry.
                        int level = value.Split(new char[] { '#' }).Length;
                        if (isSeparator && !value.Contains('#')) {
                            level = lastLevel;
                        }

                        // An entry deeper than the last one makes the last node the parent for
                        // this and the following entries.
                        if (level > lastLevel)
                        {
                            lastParent = lastNode;
                        }

                        // At the top level an existing node with the same text is reused instead
                        // of duplicated, so later entries attach under it; if several match, the
                        // last one wins. The level is then recomputed from the reused node so
                        // lastLevel follows it.
                        if (level == 1 || lastParent == null)
                        {
                            TreeNode sameTopLevelNode = null;
                            if (!isSeparator)
                            {
                                foreach (TreeNode sameTopLevel in this.Nodes)
                                {
                                    if (sameTopLevel.Text == newNode.Text)
                                    {
                                        sameTopLevelNode = sameTopLevel;
                                    }
                                }
                            }


                            if (sameTopLevelNode != null)
                            {
                                lastParent = sameTopLevelNode;
                                newNode = lastParent;
                                level = lastParent.Level + 2;
                            }
                            else
                            {
                                this.Nodes.Add(newNode);
                                lastParent = newNode;
                            }
                        }
                        else if (level < lastParent.Level + 2)
                        {
                            // A shallower entry climbs lastParent.Level + 2 - level parents up
                            // from lastParent and is added to the node reached.
                            TreeNode perentNode = GetGrandParent(lastParent.Level + 2 - level, lastParent);
                            perentNode.Nodes.Add(newNode);

                        }
                        else
                        {
                            // Otherwise the entry goes under lastParent, again reusing a
                            // same-named child instead of adding a duplicate; separators are never
                            // merged.
                            TreeNode sameLevelNode = null;
                            if (!isSeparator)
                            {
                                foreach (TreeNode sameLevel in lastParent.Nodes)
                                {
                                    if (sameLevel.Text == newNode.Text)
                                    {
                                        sameLevelNode = sameLevel;
                                    }
                                }
                            }


                            if (sameLevelNode != null)
                            {
                                newNode = sameLevelNode;
                            }
                            else
                            {
                                lastParent.Nodes.Add(newNode);
                            }
                        }
                        // Separators do not move lastNode or lastLevel, so the entry after a
                        // separator nests relative to the last real entry.
                        if (!isSeparator)
                        {
                            lastNode = newNode;
                            lastLevel = level;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows Parent degree times; a degree of 0 returns parent itself.
        /// </summary>
        TreeNode GetGrandParent(int degree, TreeNode parent)
        {
            TreeNode greatGrandParent = parent;
            for (int i = degree; i > 0; i--)
            {
                greatGrandParent = greatGrandParent.Parent;
            }
            return greatGrandParent;
        }
        internal void cc_LoadIni(string Filename, bool DoTrim, string CommentSymbol, FontStyle fontStyle, Color foreColor, Color backColor)
        {

            this.Nodes.AddRange(cc_LoadIniAsNodes(Filename, DoTrim, CommentSymbol, fontStyle, foreColor, backColor));
        }
        /// <summary>
        /// Builds one node per INI section, each with a child "key = value" node per key whose
        /// tooltip repeats the value; fonts use the unzoomed size as in cc_LoadMen. cc_LoadIni adds
        /// the result to the top level.
        /// </summary>
        internal TreeNode[] cc_LoadIniAsNodes(string Filename, bool DoTrim, string CommentSymbol, FontStyle fontStyle, Color foreColor, Color backColor)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            Font newFont = new Font(this.Font.FontFamily, this.Font.Size / this._ZoomFactor, fontStyle);
            foreach (string section in cc_IniManager.GetAllSections(Filename, DoTrim, CommentSymbol))
            {

                TreeNode sectionNode = new TreeNode();
                sectionNode.NodeFont = newFont;
                sectionNode.Text = section;
                sectionNode.ForeColor = foreColor;
                sectionNode.BackColor = backColor;
                foreach (string key in cc_IniManager.GetKeysInSection(section, Filename, true, CommentSymbol, DoTrim))
                {
                    TreeNode keyNode = new TreeNode();
                    keyNode.NodeFont = newFont;
                    keyNode.Text = key + " = " + cc_IniManager.GetIniKeyValue(section, key, "", Filename);
                    keyNode.ToolTipText = cc_IniManager.GetIniKeyValue(section, key, "", Filename);
                    keyNode.ForeColor = foreColor;
                    keyNode.BackColor = backColor;
                    sectionNode.Nodes.Add(keyNode);
                }

                nodes.Add(sectionNode);
            }
            return nodes.ToArray();
        }

    }
}
