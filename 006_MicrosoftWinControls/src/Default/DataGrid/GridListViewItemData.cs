/*
 * Holds one row of up to 51 untyped values in properties numbered C0 through C50, with no
 * behaviour of its own.
 */
using System;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// Every slot is an object auto-property that starts as null, so value types stored here are
    /// boxed and readers must cast them back.
    /// </summary>
    public class GridListViewItemData
    {
        /// <summary>
        /// Numbering starts at zero, so C3 is the fourth slot and C50 the fifty-first.
        /// </summary>
        public Object C0 { get; set; }
        public Object C1 { get; set; }
        public Object C2 { get; set; }
        public Object C3 { get; set; }
        public Object C4 { get; set; }
        public Object C5 { get; set; }
        public Object C6 { get; set; }
        public Object C7 { get; set; }
        public Object C8 { get; set; }
        public Object C9 { get; set; }
        public Object C10 { get; set; }
        public Object C11 { get; set; }
        public Object C12 { get; set; }
        public Object C13 { get; set; }
        public Object C14 { get; set; }
        public Object C15 { get; set; }
        public Object C16 { get; set; }
        public Object C17 { get; set; }
        public Object C18 { get; set; }
        public Object C19 { get; set; }
        public Object C20 { get; set; }
        public Object C21 { get; set; }
        public Object C22 { get; set; }
        public Object C23 { get; set; }
        public Object C24 { get; set; }
        public Object C25 { get; set; }
        public Object C26 { get; set; }
        public Object C27 { get; set; }
        public Object C28 { get; set; }
        public Object C29 { get; set; }
        public Object C30 { get; set; }
        public Object C31 { get; set; }
        public Object C32 { get; set; }
        public Object C33 { get; set; }
        public Object C34 { get; set; }
        public Object C35 { get; set; }
        public Object C36 { get; set; }
        public Object C37 { get; set; }
        public Object C38 { get; set; }
        public Object C39 { get; set; }
        public Object C40 { get; set; }
        public Object C41 { get; set; }
        public Object C42 { get; set; }
        public Object C43 { get; set; }
        public Object C44 { get; set; }
        public Object C45 { get; set; }
        public Object C46 { get; set; }
        public Object C47 { get; set; }
        public Object C48 { get; set; }
        public Object C49 { get; set; }
        /// <summary>
        /// The last slot; no property exists beyond C50.
        /// </summary>
        public Object C50 { get; set; }
    }
}
