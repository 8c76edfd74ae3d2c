/*
 * Recolours a form's controls for the chosen skin. LoadTheSkin walks the Controls tree
 * depth-first, styles DataGridViewEx and DataGridView grids, ButtonEx buttons and a few panels
 * picked by name, and recurses into every child that has children of its own. Button and panel
 * colours depend on TheSkinWindow.SystemStyle, a string compared against "1" to "5". Grid
 * selection colours and button hover colours come from the shared static BackColor.
 * TreeViewSelectItem separately highlights the selected node of a tree. The container and leaf
 * branches of LoadTheSkin hold separate copies of the styling rules, so editing one leaves the
 * other unchanged.
 */
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DataGrid;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace RenraFen.Microsoft.WinControls.Base
{
    public class TheSkinHelper
    {
        /// <summary>
        /// Shared by every caller and by both branches of LoadTheSkin as the grid selection
        /// background and the button hover background and border. Because it is a public static
        /// field, reassigning it changes what later LoadTheSkin calls apply but does not touch
        /// controls that were already styled.
        /// </summary>
        public static Color BackColor = Color.FromArgb(202, 223, 224);

        /// <summary>
        /// Styles only the descendants of the passed control, never the control itself. A child
        /// with children of its own is styled and then recursed into, while a child with none goes
        /// through the leaf branch. Each type test is a separate if, so a control that passes more
        /// than one test gets every matching block.
        /// </summary>
        public void LoadTheSkin(Control controls)
        {
            foreach (Control control in controls.Controls)
            {
                if (control.Controls.Count > 0)
                {
                    // Inside containers only the selection colours are set; the leaf branch
                    // further down also forces the row text to black.
                    if (control is DataGridViewEx)
                    {
                        DataGridViewEx item = (DataGridViewEx)control;                       
                        item.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
                        item.RowsDefaultCellStyle.SelectionBackColor = BackColor;
                    }
                    if (control is DataGridView)
                    {
                        DataGridView item = (DataGridView)control;                        
                        item.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
                        item.RowsDefaultCellStyle.SelectionBackColor = BackColor;
                    }

                    // Every ButtonEx first gets a light grey face and hover colours from
                    // BackColor. The three print-related buttons named below then get a dark face
                    // and a focus colour that depends on the style.
                    if (control is ButtonEx)
                    {
                        ButtonEx item = (ButtonEx)control;
                        item.BackColor = Color.FromArgb(248, 248, 248);
                        item.MouseOverBackColor = BackColor;
                        item.MouseOverBorderColor = BackColor;
                        item.MouseOverForeColor = Color.Black;
                        // Names are compared exactly and case-sensitively, so a renamed button
                        // loses this styling. For SystemStyle "2", such a button ends with face
                        // (50,52,51) and focus background and border (18,78,148).
                        if (item.Name == "labelPringtingBtn" || item.Name == "LabelsetBtn" || item.Name == "PrintSetupBtn")
                        {
                            // A SystemStyle outside "1" to "5", including null, matches no case.
                            // The button then keeps the grey face and hover colours set above, and
                            // its focus colours are left as they were.
                            switch (TheSkinWindow.SystemStyle)
                            {
                                case "1":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    item.FocusBackColor = Color.FromArgb(0, 89, 92);
                                    item.FocusBorderColor = Color.FromArgb(0, 89, 92);
                                    break;
                                case "2":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    item.FocusBackColor = Color.FromArgb(18, 78, 148);
                                    item.FocusBorderColor = Color.FromArgb(18, 78, 148);
                                    break;
                                case "3":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    item.FocusBackColor = Color.FromArgb(173, 55, 83);
                                    item.FocusBorderColor = Color.FromArgb(173, 55, 83);
                                    break;
                                case "4":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    item.FocusBackColor = Color.FromArgb(41, 122, 0);
                                    item.FocusBorderColor = Color.FromArgb(41, 122, 0);
                                    break;
                                case "5":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    item.FocusBackColor = Color.FromArgb(71, 109, 209);
                                    item.FocusBorderColor = Color.FromArgb(71, 109, 209);
                                    break;
                            }
                        }
                    }

                    // Only the three header names and "leftpanel" are recoloured; any other panel
                    // keeps its colours but is still recursed into below.
                    if (control is Panel)
                    {
                        Panel item = (Panel)control;
                        if (item.Name == "toppanel" || item.Name == "ManageTitlePanel" || item.Name == "baseHeadPanel")
                        {
                            switch (TheSkinWindow.SystemStyle)
                            {
                                case "1":
                                    item.BackColor = Color.FromArgb(0, 89, 92);
                                    break;
                                case "2":
                                    item.BackColor = Color.FromArgb(18, 78, 148);
                                    break;
                                case "3":
                                    item.BackColor = Color.FromArgb(173, 55, 83);
                                    break;
                                case "4":
                                    item.BackColor = Color.FromArgb(41, 122, 0);
                                    break;
                                // In this container branch, style "5" gives headers (73,114,219),
                                // while the leaf branch gives (71,109,209). The result therefore
                                // depends on whether the header panel holds child controls.
                                case "5":
                                    item.BackColor = Color.FromArgb(73, 114, 219);
                                    break;
                            }
                        }
                        if (item.Name == "leftpanel")
                        {
                            // Every listed style gives the left panel the same dark (50,52,51); an
                            // unlisted style leaves it as designed.
                            switch (TheSkinWindow.SystemStyle)
                            {
                                case "1":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    break;
                                case "2":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    break;
                                case "3":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    break;
                                case "4":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    break;
                                case "5":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    break;
                            }
                        }
                    }
                    // Recursion runs after the control's own styling and for every container,
                    // whatever its type, so controls inside any level of nesting are reached.
                    LoadTheSkin(control);
                }
                else
                {
                    // Leaf branch: it applies the same button rules as the container branch, kept
                    // as a separate copy.
                    if (control is ButtonEx)
                    {
                        ButtonEx item = (ButtonEx)control;
                        item.BackColor = Color.FromArgb(248, 248, 248);

                        item.MouseOverBackColor = BackColor;
                        item.MouseOverBorderColor = BackColor;
                        item.MouseOverForeColor = Color.Black;
                        if (item.Name == "labelPringtingBtn" || item.Name == "LabelsetBtn" || item.Name == "PrintSetupBtn")
                        {
                            switch (TheSkinWindow.SystemStyle)
                            {
                                case "1":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    item.FocusBackColor = Color.FromArgb(0, 89, 92);
                                    item.FocusBorderColor = Color.FromArgb(0, 89, 92);
                                    break;
                                case "2":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    item.FocusBackColor = Color.FromArgb(18, 78, 148);
                                    item.FocusBorderColor = Color.FromArgb(18, 78, 148);
                                    break;
                                case "3":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    item.FocusBackColor = Color.FromArgb(173, 55, 83);
                                    item.FocusBorderColor = Color.FromArgb(173, 55, 83);
                                    break;
                                case "4":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    item.FocusBackColor = Color.FromArgb(41, 122, 0);
                                    item.FocusBorderColor = Color.FromArgb(41, 122, 0);
                                    break;
                                case "5":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    item.FocusBackColor = Color.FromArgb(71, 109, 209);
                                    item.FocusBorderColor = Color.FromArgb(71, 109, 209);
                                    break;
                            }
                        }
                    }
                    if (control is DataGridViewEx)
                    {
                        DataGridViewEx item = (DataGridViewEx)control;
                        // Only in this branch is the row text colour also forced to black.
                        item.RowsDefaultCellStyle.ForeColor = Color.Black;
                        item.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
                        item.RowsDefaultCellStyle.SelectionBackColor = BackColor;
                    }
                    if (control is DataGridView)
                    {
                        DataGridView item = (DataGridView)control;
                        item.RowsDefaultCellStyle.SelectionForeColor = Color.Black;
                        item.RowsDefaultCellStyle.SelectionBackColor = BackColor;
                    }
                    // The header and left panel rules repeat those above, apart from the style "5"
                    // header colour.
                    if (control is Panel)
                    {
                        Panel item = (Panel)control;
                        if (item.Name == "toppanel" || item.Name == "ManageTitlePanel" || item.Name == "baseHeadPanel")
                        {
                            switch (TheSkinWindow.SystemStyle)
                            {
                                case "1":
                                    item.BackColor = Color.FromArgb(0, 89, 92);
                                    break;
                                case "2":
                                    item.BackColor = Color.FromArgb(18, 78, 148);
                                    break;
                                case "3":
                                    item.BackColor = Color.FromArgb(173, 55, 83);
                                    break;
                                case "4":
                                    item.BackColor = Color.FromArgb(41, 122, 0);
                                    break;
                                case "5":
                                    item.BackColor = Color.FromArgb(71, 109, 209);
                                    break;
                            }
                        }
                        if (item.Name == "leftpanel")
                        {
                            switch (TheSkinWindow.SystemStyle)
                            {
                                case "1":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    break;
                                case "2":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    break;
                                case "3":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    break;
                                case "4":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    break;
                                case "5":
                                    item.BackColor = Color.FromArgb(50, 52, 51);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paints the selected node with the same RGB as BackColor, but written as a literal, so
        /// reassigning BackColor does not affect it. A node must be selected: when SelectedNode is
        /// null, the property access throws NullReferenceException. The colour stays on the node
        /// until other code resets it.
        /// </summary>
        public static void TreeViewSelectItem(TreeView treeView)
        {
            treeView.SelectedNode.BackColor = Color.FromArgb(202, 223, 224);
        }
    }
}
