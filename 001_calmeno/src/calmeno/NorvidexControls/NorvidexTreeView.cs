/*
 * Shows a tree of menu entries that it reads from a "men" text file or an INI file, and draws the
 * node text itself. Nodes whose text equals SEPARATOR are drawn as a gray line, cannot be selected
 * or clicked, and the arrow keys step over them. Control plus mouse wheel changes ZoomFactor,
 * which rescales the tree font. Loaded nodes store a font that has been divided by the current
 * zoom, and drawing multiplies it back, so they follow later zoom changes. Lines of a men file
 * that begin with "@" are collected as commands and not turned into nodes.
 */
using calmeno.Utilities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace calmeno.NorvidexControls
{
    public class NorvidexTreeView : TreeView
    {
        /// <summary>
        /// Set on every key press to say whether it was Down or Up; OnBeforeSelect reads them to
        /// know which way to skip a separator.
        /// </summary>
        private bool KeyPress_Node_MoveUp;
        private bool KeyPress_Node_MoveDown;
        private bool ControlPressed;
        /// <summary>
        /// Node text marking a separator: two NUL characters around an underscore. Every separator
        /// test in this class compares node text with it.
        /// </summary>
        readonly string SEPARATOR = $"{'\0'}_{'\0'}";
        private float _ZoomFactor = 1f;
        /// <summary>
        /// Accumulates across cc_LoadMen calls until cc_ClearMenCommands replaces the list.
        /// </summary>
        private List<string> commands;

        public NorvidexTreeView()
        {
            // Owner-draw text mode is switched on by default so that OnDrawNode renders every
            // node.
            cc_DrawSpecialNorvidexMode = true;
            commands = new List<string>();
        }
        /// <summary>
        /// When true, a single click toggles expansion and double clicks are ignored.
        /// </summary>
        public bool SingleClickMode { get; set; } = false;

        public string SeparatorLine
        {
            get { return SEPARATOR; }
        }

        /// <summary>
        /// Reports true only while DrawMode is OwnerDrawText; turning it off restores normal
        /// drawing but leaves FullRowSelect, ShowLines and HideSelection as they are.
        /// </summary>
        public bool cc_DrawSpecialNorvidexMode
        {
            get { return DrawMode == TreeViewDrawMode.OwnerDrawText; }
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

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Tracks Control on both key down and key up, so releasing it clears the flag before
            // the next wheel turn.
            ControlPressed = (e.Modifiers == Keys.Control);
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
            ControlPressed = (e.Modifiers == Keys.Control);
        }

        /// <summary>
        /// Expansion toggles even on separators, but a separator click never reaches the base
        /// class, so NodeMouseClick handlers never see it.
        /// </summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            if (SingleClickMode)
            {
                if (!e.Node.IsExpanded)
                {
                    e.Node.Expand();
                }
                else
                {
                    e.Node.Collapse();
                }
            }
            if (e.Node.Text != SEPARATOR)
            {
                base.OnNodeMouseClick(e);
            }
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            if (SingleClickMode) return;
            if (e.Node.Text != SEPARATOR)
            {
                base.OnNodeMouseDoubleClick(e);
            }
        }

        /// <summary>
        /// Walks visible nodes forward past any run of separators; returns null if only separators
        /// follow.
        /// </summary>
        private TreeNode NextVisibleNode_NotSeparator(TreeNode node)
        {
            TreeNode ret = null;
            ret = node.NextVisibleNode;
            while ((ret != null) && (ret.Text == SEPARATOR))
            {
                ret = ret.NextVisibleNode;
            }
            return ret;
        }

        private TreeNode PrevVisibleNode_NotSeparator(TreeNode node)
        {
            TreeNode ret = null;
            ret = node.PrevVisibleNode;
            while ((ret != null) && (ret.Text == SEPARATOR))
            {
                ret = ret.PrevVisibleNode;
            }
            return ret;
        }

        /// <summary>
        /// Separators are never selected. When an arrow key led here, the selection jumps to the
        /// nearest non-separator in that direction; that nested selection passes through this
        /// method again as an ordinary node.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            if (e.Node.Text == SEPARATOR)
            {
                e.Cancel = true;
                if ((e.Action == TreeViewAction.ByKeyboard) && KeyPress_Node_MoveDown && e.Node.NextVisibleNode != null)
                {
                    SelectedNode = NextVisibleNode_NotSeparator(e.Node);
                }
                if ((e.Action == TreeViewAction.ByKeyboard) && KeyPress_Node_MoveUp && e.Node.PrevVisibleNode != null)
                {
                    SelectedNode = PrevVisibleNode_NotSeparator(e.Node);
                }
            }
            else
            {
                base.OnBeforeSelect(e);
            }
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            e.DrawDefault = false;
            // Nodes with their own font get size times zoom, because the loaders stored it divided
            // by zoom: tree font 12 at zoom 1.5 is stored as 8 and drawn at 12. Nodes without a
            // font use the tree font, which the ZoomFactor setter already scaled.
            Font DefFont = e.Node.NodeFont ?? this.Font;
            Font BoldFont = new Font(DefFont.FontFamily, DefFont.Size, DefFont.Style);
            if (e.Node.NodeFont != null)
                BoldFont = new Font(DefFont.FontFamily, DefFont.Size * _ZoomFactor, DefFont.Style);
            Rectangle r = e.Bounds;
            Color ForeColor = e.Node.ForeColor;
            if (ForeColor == Color.Empty) ForeColor = e.Node.TreeView.ForeColor;

            string Label = e.Node.Text;

            // The line runs from the text start to the control's right edge at half the row height
            // and replaces all text drawing.
            if (Label == SEPARATOR)
            {
                e.Graphics.DrawLine(Pens.Gray, new Point(r.X, (r.Y + r.Height / 2)), new Point(this.Width, (r.Y + r.Height / 2)));
                return;
            }

            if (DefFont.Style == FontStyle.Bold || _ZoomFactor != 1f)
            {
                // Bold or zoomed text is wider than the bounds TreeView computed, so the width is
                // measured again to avoid clipping.
                r.Width = TextRenderer.MeasureText(Label, BoldFont).Width;
            }
            Rectangle r2 = r;
            // Color.Empty, the loaders' default, means no background fill.
            if (e.Node.BackColor != Color.Empty)
            {
                e.Graphics.FillRectangle(new SolidBrush(e.Node.BackColor), r2);
            }
            TextRenderer.DrawText(e.Graphics, Label, BoldFont, new Rectangle(r.X, r.Y + 1, r.Width, r.Height), ForeColor);

            // Selected or focused nodes get a second pass: a highlight fill and highlight text
            // color when the tree has focus, otherwise a 2-pixel gradient along the bottom of the
            // text bounds (for a 16-pixel row, starting at r.Y + 14), then the text drawn again on
            // top.
            if ((e.State & TreeNodeStates.Focused) != 0 || (e.State & TreeNodeStates.Selected) != 0)
            {
                if (this.Focused)
                {
                    ForeColor = SystemColors.HighlightText;
                    // Windows paints the highlight under owner-drawn text itself, Mono does not.
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, r);
                }
                byte BackColorAlpha = 255;
                if (!this.Focused && !HideSelection)
                {
                    BackColorAlpha = 64;
                }
                Color BackColor = Color.FromArgb(BackColorAlpha, 0, 0, 0);
                BackColor = e.Node.BackColor;
                Rectangle r3 = r;
                r3.Height = 2;
                r3.Y = r.Y + r.Height - r3.Height;
                // The gradient runs horizontally from the shared red constant to the node's back
                // color.
                LinearGradientBrush b = new LinearGradientBrush(r3, cc_constants.norvidexRed, BackColor, LinearGradientMode.Horizontal);
                if (!this.Focused)
                    e.Graphics.FillRectangle(b, r3);


                TextRenderer.DrawText(e.Graphics, Label, BoldFont, new Rectangle(r.X, r.Y + 1, r.Width, r.Height), ForeColor, Color.Transparent);
            }
        }

        /// <summary>
        /// Only Ctrl plus wheel zooms, and only after the base scroll handling has run; each notch
        /// moves the zoom by 0.1.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (ControlPressed)
            {
                if (e.Delta > 0)
                {
                    ZoomFactor += 0.1f;
                }
                if (e.Delta < 0)
                {
                    // Keeps the zoom at 0.1 or above: from 0.15 one step down lands on 0.1 rather
                    // than 0.05.
                    if (ZoomFactor >= 0.2f)
                    {
                        ZoomFactor -= 0.1f;
                    }
                    else
                    {
                        ZoomFactor = 0.1f;
                    }
                }
            }
        }

        /// <summary>
        /// Setting 0 resets to 1. The base size is recovered by dividing the current font size by
        /// the old zoom: font 9 at zoom 1 becomes 13.5 at 1.5, and then 13.5 / 1.5 × 1.2 = 10.8 at
        /// 1.2.
        /// </summary>
        public float ZoomFactor
        {
            set
            {
                float OldZoom = _ZoomFactor;
                if (value == 0f)
                {
                    _ZoomFactor = 1f;
                }
                else
                {
                    _ZoomFactor = value;
                }
                float oldSize = this.Font.Size / OldZoom;
                this.Font = new Font(this.Font.FontFamily, (float)(oldSize * _ZoomFactor), this.Font.Style);
                this.Refresh();
            }
            get
            {
                return _ZoomFactor;
            }
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the list held here.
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
        /// These overloads read the file as UTF-7 with regular style; Color.Empty leaves node
        /// colors unset so drawing falls back to the tree's fore color and no fill.
        /// </summary>
        public void cc_LoadMen(string menFile, Color foreColor)
        {
            cc_LoadMen(menFile, Encoding.UTF7, FontStyle.Regular, foreColor, Color.Empty);
        }

        public void cc_LoadMen(string menFile, Color foreColor, Color backColor)
        {
            cc_LoadMen(menFile, Encoding.UTF7, FontStyle.Regular, foreColor, backColor);
        }


        public void cc_LoadMen(string menFile, FontStyle fontStyle)
        {
            cc_LoadMen(menFile, Encoding.UTF7, fontStyle, Color.Empty, Color.Empty);
        }

        public void cc_LoadMen(string menFile)
        {
            cc_LoadMen(menFile, Encoding.UTF7, FontStyle.Regular, Color.Empty, Color.Empty);
        }

        /// <summary>
        /// Each leading '#' adds one level, and text after a later '#' becomes the node Tag.
        /// "##Open#cmdOpen" gives text "Open", Tag "cmdOpen", depth 3. A line ending in '-' becomes
        /// a separator. Roots and children whose text matches an existing sibling are merged with
        /// it rather than added again.
        /// </summary>
        public void cc_LoadMen(string menFile, Encoding encoding, FontStyle fontStyle, Color foreColor, Color backColor)
        {
            // Divides by zoom so OnDrawNode's multiply gives the tree font size at any later zoom.
            Font cFont = new Font(this.Font.FontFamily, this.Font.Size / _ZoomFactor, fontStyle);

            string Text = File.ReadAllText(menFile, encoding);
            // Loading continues from the existing tree; on an empty tree TopNode is null, and the
            // first lines go in as roots through the null-parent branch.
            TreeNode lastNode = this.TopNode;
            TreeNode newParentNode = this.TopNode;
            int parentDepth = 1;
            foreach (string line in Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))

            {
                string l = line.Trim();
                if (l == string.Empty) continue;
                if (l.StartsWith("//")) continue;
                if (l.StartsWith("@"))
                {
                    // Keeps only the text between the first and second '@': "@run@x" stores "run".
                    commands.Add(l.Split('@')[1]);
                    continue;
                }
                string menuName = "", lineValue = "";
                if (l.Contains("//"))
                {
                    int locComment = l.IndexOf("//");
                    l = l.Substring(0, locComment);
                    if (l.Trim() == "") continue;
                }
                lineValue = l;
                // The TrimStart check ignores leading depth markers, so only a '#' after the name
                // marks a Tag. "#Open#" gives an empty Tag, and the trailing '#' is then stripped.
                if (l.TrimStart('#').Contains('#') && !l.EndsWith("-"))
                {
                    menuName = l.Split('#').Last();
                    if (menuName != string.Empty)
                        lineValue = l.Substring(0, l.Length - menuName.Length);
                    if (lineValue.EndsWith("#")) lineValue = lineValue.Substring(0, lineValue.Length - 1);
                }
                TreeNode node = new TreeNode();

                node.Text = lineValue.TrimStart('#');
                node.Tag = menuName;
                node.NodeFont = cFont;
                node.ForeColor = foreColor;
                node.BackColor = backColor;
                bool isSeparator = false;
                if (lineValue.EndsWith("-"))
                {
                    node.Text = SEPARATOR;
                    isSeparator = true;
                }
                // Counts pieces of the split: "Save" gives 1, "#Open" gives 2, "##Open" gives 3.
                int depth = lineValue.Split('#').Length;
                // A bare "-" takes the depth of the previous real item, so it lands among its
                // siblings.
                if (isSeparator && !lineValue.Contains('#'))
                {
                    depth = parentDepth;
                }

                // A deeper line nests under the last non-separator node added or merged.
                if (depth > parentDepth)
                {
                    newParentNode = lastNode;
                }
                if (depth == 1 || newParentNode == null)
                {
                    TreeNode existingRoot = null;
                    if (!isSeparator)
                    {
                        foreach (TreeNode rootNode in Nodes)
                        {
                            if (rootNode.Text == node.Text)
                                existingRoot = rootNode;
                        }
                    }
                    // Merging reuses the existing root as both parent and last node; Level 0 + 2
                    // sets depth to 2, so the next depth-2 line is added under it through the last
                    // branch.
                    if (existingRoot != null)
                    {
                        newParentNode = existingRoot;
                        node = newParentNode;
                        depth = newParentNode.Level + 2;
                    }
                    else
                    {
                        Nodes.Add(node);
                        newParentNode = node;
                    }
                }
                else if (depth < newParentNode.Level + 2)
                {
                    GetGrandParent(newParentNode.Level + 2 - depth, newParentNode).Nodes.Add(node);
                }
                else
                {
                    TreeNode existingChild = null;
                    if (!isSeparator)
                    {
                        foreach (TreeNode childNode in newParentNode.Nodes)
                        {
                            if (childNode.Text == node.Text)
                                existingChild = childNode;
                        }
                    }
                    if (existingChild != null)
                    {
                        node = existingChild;
                    }
                    else
                    {
                        newParentNode.Nodes.Add(node);
                    }
                }
                // Separators never become lastNode or change parentDepth, so nesting after them
                // follows the previous real entry.
                if (!isSeparator)
                {
                    lastNode = node;
                    parentDepth = depth;
                }
            }
        }

        /// <summary>
        /// Returns the ancestor p levels up; p 0 returns parent itself.
        /// </summary>
        private TreeNode GetGrandParent(int p, TreeNode parent)
        {
            TreeNode ret = parent;
            for (int i = p; i > 0; i--)
            {
                ret = ret.Parent;
            }
            return ret;
        }

        /// <summary>
        /// Appends the sections as new roots; existing nodes stay.
        /// </summary>
        internal void cc_LoadIni(string Filename, bool DoTrim, string CommentSymbol, FontStyle fontStyle, Color foreColor, Color backColor)
        {
            this.Nodes.AddRange(cc_LoadIniAsNodes(Filename, DoTrim, CommentSymbol, fontStyle, foreColor, backColor));
        }

        /// <summary>
        /// Each section becomes a node whose children read "key = value", with the value repeated
        /// as the tooltip; fonts are divided by zoom as in cc_LoadMen.
        /// </summary>
        internal TreeNode[] cc_LoadIniAsNodes(string Filename, bool DoTrim, string CommentSymbol, FontStyle fontStyle, Color foreColor, Color backColor)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            Font cFont = new Font(this.Font.FontFamily, this.Font.Size / _ZoomFactor, fontStyle);
           
            string[] sections = IniManager.GetAllSections(Filename, DoTrim, CommentSymbol);
            foreach (string section in sections)
            {
                TreeNode secTreeNode = new TreeNode();
                secTreeNode.NodeFont = cFont;
                secTreeNode.Text = section;
                secTreeNode.ForeColor =foreColor;
                secTreeNode.BackColor=backColor;
                string[] keys = IniManager.GetKeysInSection(section, Filename, true, CommentSymbol, DoTrim);
                foreach (string key in keys)
                {
                    TreeNode keyTreeNode = new TreeNode();
                    keyTreeNode.NodeFont = cFont;
                    keyTreeNode.Text = key + " = " + IniManager.GetIniKeyValue(section, key, "", Filename);
                    keyTreeNode.ToolTipText = IniManager.GetIniKeyValue(section, key, "", Filename);
                    keyTreeNode.ForeColor =foreColor;
                    keyTreeNode.BackColor = backColor;
                    secTreeNode.Nodes.Add(keyTreeNode);
                }
                nodes.Add(secTreeNode);
            }
            return nodes.ToArray();
        }
    }
}
