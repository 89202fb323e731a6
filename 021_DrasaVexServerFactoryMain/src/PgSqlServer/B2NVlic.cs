/*
 * Carries one record of text keys, type codes, a year and month, and four counts, each behind a
 * plain getter and setter with no validation. The constructor gives every new instance a fresh
 * Guid from Guid.NewGuid and sets the year, month and counts to zero, so an Id is already present
 * before any property is assigned.
 */
using System;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
		public class B2NVlic
	{
		private System.Guid _Id;
		private string _Contex;
		private short _Ltype;
		private int _Lsubtype;
		private string _Inn;
		private string _Kpp;
		  /// <summary>
		  /// Declared int? here but short? in B2NVBranchReportSlot; moving a value from this class
		  /// into that one needs an explicit cast, which wraps values above 32767 unless checked
		  /// arithmetic is on.
		  /// </summary>
		  private System.Nullable<int> _TaxPayerType;
		private int _Lyear;
		private int _Lmonth;
		private string _Lkey;
		/// <summary>
		/// The four counts are non-nullable ints, so an unset count and a count of zero look the
		/// same.
		/// </summary>
		private int _WorkerCount;
		private int _UserCount;
		private int _KppCount;
		private int _StreamCount;
		private string _Lsid;

		public System.Guid Id
		{ 
            get { return _Id;}
			set { _Id = value; }
		}

		public string Contex
		{ 
            get { return _Contex;}
			set { _Contex = value; }
		}

		public short Ltype
		{ 
            get { return _Ltype;}
			set { _Ltype = value; }
		}

		public int Lsubtype
		{ 
            get { return _Lsubtype;}
			set { _Lsubtype = value; }
		}

		public string Inn
		{ 
            get { return _Inn;}
			set { _Inn = value; }
		}

		public string Kpp
		{ 
            get { return _Kpp;}
			set { _Kpp = value; }
		}

        public System.Nullable<int> TaxPayerType
        {
            get { return _TaxPayerType; }
            set { _TaxPayerType = value; }
        }
        
        public int Lyear
		{ 
            get { return _Lyear;}
			set { _Lyear = value; }
		}

		public int Lmonth
		{ 
            get { return _Lmonth;}
			set { _Lmonth = value; }
		}

		public string Lkey
		{ 
            get { return _Lkey;}
			set { _Lkey = value; }
		}

        public int WorkerCount
        {
            get { return _WorkerCount; }
            set { _WorkerCount = value; }
        }

        public int UserCount
        {
            get { return _UserCount; }
            set { _UserCount = value; }
        }

        public int KppCount
        {
            get { return _KppCount; }
            set { _KppCount = value; }
        }
        
        public int StreamCount
        {
            get { return _StreamCount; }
            set { _StreamCount = value; }
        }

		public string Lsid
		{ 
            get { return _Lsid;}
			set { _Lsid = value; }
		}

		public B2NVlic()
		{
            // Because a new Guid is assigned here, two instances made by this constructor get
            // different Ids unless a caller overwrites Id.
            Id = System.Guid.NewGuid();
            Lyear = 0;
            Lmonth = 0;
            WorkerCount= 0;
            UserCount= 0;
            KppCount= 0;
            StreamCount = 0;
		}
	}
}
