/*
 * Keeps MenuIcon controls in the list inherited from CollectionBase. Add, Remove and the indexer
 * pass the work to that list, and the getter casts each element back to MenuIcon.
 */
using System.Collections.Generic;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.WinControls.Default.MenuBars
{
	public class MenuIconCollection:CollectionBase
	{
		private ArrayList m_items;
		public int Count
		{
			get { return this.List.Count; }
		}
		public MenuIcon this[int _index]
		{
			get { return (MenuIcon)this.List[_index]; }
			set { this.List[_index] = value; }
		}

		public MenuIconCollection()
		{
			m_items = new ArrayList();
		}

		public void Add(MenuIcon _item)
		{
			this.List.Add(_item);
		}

		public void Remove(MenuIcon _item)
		{
			// CollectionBase throws ArgumentException when the item is not in the list.
			this.List.Remove(_item);
		}
	}
}
