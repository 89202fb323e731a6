/*
 * Holds a three-level dictionary: each page holds row sets, and each row set maps a key to a
 * rowInfo entry. Lists are created lazily on first read. Static and dynamic variants differ in the
 * isDynamic flag, which decides whether page and row codes are zeros or numbered. filledDictExpImp
 * moves row sets between pages by selecting them by page key, removing them from the source page
 * and copying them into a found or newly appended page.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Export.ExtraImpExp
{
	public class DictExpImp
	{
		protected IList<dictPage> fPages;
		public bool isDynamic = false;

		/// <summary>
		/// Matches the page code exactly and returns null when no page has it.
		/// </summary>
		public dictPage findPage(string pageCode)
		{
			return pages.FirstOrDefault(pg => pg.pgCode.Equals(pageCode));
		}

		public IList<dictPage> pages{
			get{
				if (fPages==null){
					fPages = new List<dictPage>( );
				}
				return fPages;
			}
		}
		
		/// <summary>
		/// Flat cache of every entry across all pages.
		/// </summary>
		IList<rowInfo> _allRows;
			
		/// <summary>
		/// Built on first read by walking pages, then row sets, then entries. Later reads return
		/// the same list without walking again.
		/// </summary>
		public IList<rowInfo> allRows 
		{
			get{
				if (_allRows==null)
				{
					initAllRows();
				}
				return _allRows;
			}
		}
		
		void initAllRows()
		{
			_allRows = new List<rowInfo>();
			foreach (var pg in pages)
			{
				foreach (var rs in pg.rows)
				{
					foreach (var ri in rs.rows)
					{
						_allRows.Add(ri.Value); 
					}
				}
			}
		}
		
		
		/// <summary>
		/// Sets fPages to null as well as clearing it, so the next read of pages creates a fresh
		/// list.
		/// </summary>
		public void clearPages()
		{
			if (fPages != null)
			{
				fPages.Clear();
				fPages = null;
			}

		}
		
		public dictPage appendPg(string pgCode)
		{
			dictPage page = new dictPage(pgCode);
			pages.Add(page);
 			return page;
		}

		public dictDynaPage appendDynaPg(string pgCode)
		{
			dictDynaPage dynaPage = new dictDynaPage(pgCode);
			pages.Add(dynaPage);
			return dynaPage;
		}
	}

	/// <summary>
	/// One dictionary entry. cellKey is the full key, and rowKey and pageKey are derived from it.
	/// </summary>
	public struct rowInfo
	{
     
		/// <summary>
		/// Rebinds the copy to a new row set and page while keeping the key, mns, default, length
		/// and transform of src.
		/// </summary>
		public static rowInfo copyRow(rowInfo src, dictRows aRows, dictPage aDictPage)
		{
			return new rowInfo() {transformator = src.transformator, valueLen = src.valueLen , defValue = src.defValue, cellKey = src.cellKey, mns = src.mns , rows = aRows, dictPage = aDictPage};
		}
		
		public rowInfo(string cellKey, string mns, dictRows rows, dictPage dictPage) : this()
		{
			transformator = null;
			valueLen = 0;
			this.cellKey = cellKey;
			this.mns = mns;
			this.rows = rows;
			this.dictPage = dictPage;
		}
		
		public rowInfo(string cellKey, string mns, Transform T, dictRows rows, dictPage dictPage) : this()
		{
			this.cellKey = cellKey;
			this.mns = mns;
			this.rows = rows;
			this.dictPage = dictPage;
			transformator = T;
		}
		
		Transform transformator;
		int valueLen;
		
		public string rowKey{
			// Keeps the first ten characters and appends "00". For example, "123456789012" becomes
			// "123456789000".
			get{ return cellKey.Remove(10)+"00";
			}
		}

		public string pageKey{
			get{
				// Keeps the first two characters and pads with ten zeros. For example,
				// "123456789012" becomes "120000000000".
				return cellKey.Remove(2)+ "0000000000";
			}
		}
		
		internal  string cellKey{get; set;}
		internal  string mns{get; set;}
		internal  string defValue{get; set;}
		internal  dictRows rows{get; set;}
		internal  dictPage dictPage {get;set;}
		
		internal string Text(string aText)
		{
			// Null becomes an empty string, and the text is upper-cased before any transform is
			// applied.
			aText = (aText ?? "").ToUpper();
			if (transformator != null)
				return transformator(aText);
			else
				return aText;
		}		
		
		/// <summary>
		/// Any nonzero integer gives "1". Zero, null, empty or non-numeric text gives "0". For
		/// example, "5" gives "1" and "abc" gives "0".
		/// </summary>
		internal static  string strZeroOne(string aText)
		{
			int res = 0;
			if (!string.IsNullOrEmpty(aText))
			{
				int tmp = 0;
				if (int.TryParse(aText, out tmp))
				{
					if (tmp!=0)
					{
						res = 1;
					}
				}
			}
			return res.ToString();
		}
		
		/// <summary>
		/// Parses with the current culture. Unparsable text gives an empty string. Because the
		/// format uses '#' placeholders, 0.5 gives ".50" with no leading zero.
		/// </summary>
		internal static string format_N_5_2(string txt)
		{
			string res = "";
			float nd;
			if (!string.IsNullOrEmpty(txt) && float.TryParse(txt, out nd))
			{
				res = nd.ToString("#####.00");
			}
			return res;
		}

		internal static string format_N_4_1(string txt)
		{
			string res = "";
			float nd;
			if (!string.IsNullOrEmpty(txt) && float.TryParse(txt, out nd))
			{
				res = nd.ToString("####.0");
			}
			return res;
		}

	}
	
	/// <summary>
	/// Row set owned by a page, with keyed entries. It derives from DictExpImp only for the
	/// isDynamic flag.
	/// </summary>
	public class dictRows : DictExpImp
	{
		protected dictPage ownerDictPage;
		
		public dictRows(dictPage ownerDictPage)
		{
			this.ownerDictPage = ownerDictPage;
		}

		public string rwCode = "000000000000";
		
		Dictionary<string, rowInfo> _fRows = null;

		public Dictionary<string, rowInfo> rows
		{
			get
			{
				if (_fRows == null)
				{
					_fRows = new Dictionary<string, rowInfo>();
				}
				return _fRows;
			}
		}
		

		/// <summary>
		/// Stores an empty cellKey and keeps valueDef as the default. Dictionary.Add throws if the
		/// key is already present.
		/// </summary>
		public void addRowDef(string valueDef, string key)
		{
			rowInfo ri = new rowInfo("", key, this, ownerDictPage);
			ri.defValue = valueDef;
			rows.Add (key, ri);
		}
		
		public void addRow(string value, string key)
		{
			// Here value is stored as cellKey and key serves as both mns and the dictionary key.
			rows.Add (key, new rowInfo(value, key, this, ownerDictPage));
		}

		public void addRow(string value, string key, Transform t)
		{
			rows.Add(key, new rowInfo(value, key, t, this, ownerDictPage));
		}


		/// <summary>
		/// A static set always gives "00000000". A dynamic set pads the number to eight digits, so
		/// 7 gives "00000007".
		/// </summary>
		public string rowCode(int rowNo)
		{
			if (!isDynamic)
			{
				return "00000000";
			}
			else
			{
				return rowNo.ToString().PadLeft(8, '0');
			}
		}

		/// <summary>
		/// Taken from the first entry, so the set needs at least one entry or First throws.
		/// </summary>
		public string pageKey
		{
			get{
				return rows.First().Value.pageKey;
			}
		}

		public string rowKey
		{
			get{
				return rows.First().Value.rowKey;
			}
		}
	}

	public class dictDynaRows : dictRows
	{
		public dictDynaRows(dictPage ownerDictPage, string rwCode) : base(ownerDictPage)
		{
			isDynamic = true;
			this.rwCode = rwCode;
		}

	}
	
	public class dictPage : DictExpImp
	{
		public string pgCode;
	
		public dictPage(string pgCode)
		{
			this.pgCode = pgCode;
		}
	

		
		public string pageCode(int pgNo)
		{
			if (!isDynamic)
			{
				return "00000000";
			}
			else
			{
				return pgNo.ToString().PadLeft(8, '0');
			}
		}
		
		/// <summary>
		/// Compares each row set's pageKey, which comes from its first entry, with pageKey.
		/// </summary>
		public IList<dictRows> selectRows(string pageKey)
		{
			return this.rows.Where(r => r.pageKey.Equals(pageKey)).ToList();
		}
		
		public void deleteRows(string pageKey)
		{
			// Snapshots the matches into an array first, because removing from the list while
			// enumerating the query would throw.
			var rowsAry = rows.Where(r => r.pageKey.Equals(pageKey)).ToArray();
			foreach (var r in rowsAry)
			{
				rows.Remove(r);
			}
		}
			
		
		IList< dictRows> _rows;
		public IList<dictRows> rows
		{
			get
			{
				if (_rows == null)
				{
					_rows = new List<dictRows>();
				}
				return _rows;
			}
		}
		
		protected internal void internalAddRows (dictRows r)
		{
			rows.Add(r);
		}
		
		public dictRows addRows()
		{
			dictRows r = new dictRows(this);
			rows.Add(r);
			return r;
		}

		/// <summary>
		/// Deep-copies each row set into this page. Dynamic sets are recreated with the source's
		/// rowKey as rwCode, and every entry is rebound to the new set and to this page.
		/// </summary>
		public void rowsFromList(IList<dictRows> aRows)
		{
			foreach (var row in aRows)
			{
				dictRows nr = null;
				if (row is dictDynaRows)
				{
					nr = new dictDynaRows(this, row.rowKey);
				}
				else
				{
					nr = new dictRows(this);
				}
				rows.Add(nr);
				foreach (var ri in row.rows)
				{
                    rowInfo nri = rowInfo.copyRow(ri.Value, nr, this);
					nr.rows.Add(ri.Key, nri);
				}
			}
		}
	

		public dictRows addDynaRows(string row_key)
		{
			dictRows r = new dictDynaRows(this, row_key);
			rows.Add(r);
			return r;
	    }

	}

	public class dictDynaPage : dictPage
	{
		public dictDynaPage(string pgCode) : base(pgCode)
		{
			isDynamic = true;
		}
	}

	/// <summary>
	/// Мост между универсальным словарём DictExpImp и заполненным словарём
	/// </summary>
	public class filledDictExpImp : DictExpImp
	{
		#region ReDefine

		/// <summary>
		/// Requires the source page to exist, because findPage returns null otherwise. The row sets
		/// are removed from the source before being copied, and a missing destination page is
		/// created with the same dynamic flag as the source.
		/// </summary>
		public void transferToNewPage(string pgSrcKey, string pgDstKey)
		{
			var srcPage = this.findPage(pgSrcKey);
			var srcRows = srcPage.selectRows(pgDstKey);
			srcPage.deleteRows(pgDstKey);
			
			var dstPage = this.findPage(pgDstKey);


			if (dstPage == null)
			{
				if (srcPage.isDynamic)
				{
					dstPage = (appendDynaPg(pgDstKey));
				}
				else
				{
					dstPage = (appendPg(pgDstKey));
				}

			}
			
			dstPage.rowsFromList(srcRows);
		}

		
		/// <summary>
		/// Called from the constructor, so an override fills the dictionary at construction time.
		/// The base version only empties it.
		/// </summary>
		protected virtual void   FillDict()
		{

			this.clearPages();
		}

        
        public filledDictExpImp() 
		{
			FillDict();
		}
		
		private dictPage newPage(dictPage srcDictPage)
		{
			dictPage newPage;
			
			if (srcDictPage.isDynamic)
			{
				newPage = new dictDynaPage("");
			}
			else
			{
				newPage = new dictPage("");
			}
			return newPage;
		}

		private dictRows newRows(dictRows srcRows)
		{
		    dictRows newRows = null;
			
			if (srcRows.isDynamic)
			{

			}
			else
			{
				
			}
			
		    return newRows;
		} 
		
		protected void antiDict()
		{

		}

		#endregion
	}


}
