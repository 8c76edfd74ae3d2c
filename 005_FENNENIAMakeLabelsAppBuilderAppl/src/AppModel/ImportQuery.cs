/*
 * Holds the search conditions used during an import: an int id, a long tenant id, a code and a
 * category, each a simple property over a private field.
 */
using System;

namespace FENNENIA.MakeLabels.AppBuilder.ApplyFace.MakeLabel.AppModel
{
	/// <summary>
	/// 导入时, 搜索的条件
	/// </summary>
	public class ImportQuery
	{
		private int _id;

		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		private long _tenantId;

		public long TenantId
		{
			get { return _tenantId; }
			set { _tenantId = value; }
		}

		private String _code;

		public String Code
		{
			get { return _code; }
			set { _code = value; }
		}


		private String _category;

		public String Category
		{
			get { return _category; }
			set { _category = value; }
		}
	}
}
