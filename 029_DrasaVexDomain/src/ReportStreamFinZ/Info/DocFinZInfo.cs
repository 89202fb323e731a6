/*
 * Describes which FinZ files to look for and holds the file records that come back. A
 * criteriaDocFinZInfoList collects docToFind entries, and addDocToFind merges calls that share a
 * KND, each entry keeping its own duplicate-free years and report levels. GetDocList sends that
 * criteria object through the CSLA data portal to the factory named on DocFinZInfoList, which
 * returns DocFinZInfo items. DocFinZInfo exposes only getters, and createDocFinZInfo loads all of
 * its fields in one call.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ReportStreamFinZ.Info
{
    using Microsoft.Practices.ObjectBuilder2;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// One KND together with the years and report levels to look for under it. The fields are
    /// readonly, but the lists they point to can still grow.
    /// </summary>
    [Serializable]
    public class docToFind
    {
        public readonly String KND;
        public readonly IList<int> Years;
        public readonly IList<String> reportLevels;

        /// <summary>
        /// A null years or repLevels argument leaves that list empty. Each value that is passed
        /// goes through addYear or addReportLevel, so duplicates in the input are dropped.
        /// </summary>
        public docToFind(String KND, IEnumerable<int> years = null, IEnumerable<String> repLevels = null) 
        {
            this.KND = KND;
            Years = new List<int>();
            reportLevels = new List<string>();

            if (years != null)
                years.ForEach(addYear);

            if (repLevels != null)
                repLevels.ForEach(addReportLevel);

        }

        public void addYear(int year)
        {
            // Linear scan that keeps each year only once. For example, years 2020, 2020, 2021 give
            // the list [2020, 2021].
            if (!Years.Any(y => y == year))
                Years.Add(year);
        }

        public void addReportLevel(String repLevel)
        {
            // String == compares exactly, so levels that differ only in letter case are stored as
            // two separate entries.
            if (!reportLevels.Any(l => l == repLevel))
                reportLevels.Add(repLevel);
        }
    }
    /// <summary>
    ///  Критерии для выборки списка файлов ФинЗ
    /// </summary>
    [Serializable]
    public class criteriaDocFinZInfoList
    {
        public readonly IList<docToFind> docsToFind;

        public criteriaDocFinZInfoList() 
        {
            docsToFind = new List<docToFind>();
        }

        /// <summary>
        /// Merges into an existing entry with the same KND; otherwise adds a new one. For example,
        /// ("A", 2020, ["x"]) followed by ("A", 2021, ["x", "y"]) leaves a single entry with years
        /// [2020, 2021] and levels [x, y].
        /// </summary>
        public void addDocToFind(String knd, int year, String[] repLevels)
        {
            var dtf = docsToFind.FirstOrDefault(d => d.KND == knd);
            if (dtf == null)
            {
                docsToFind.Add(new docToFind(knd, new[] { year }, repLevels));
                return;
            }

            dtf.addYear(year);
            repLevels.ForEach(l => { dtf.addReportLevel(l); });
        }

        public String[] allKND 
        {
            // One KND per entry. Through addDocToFind the KND values are unique.
            get { return docsToFind.Select(s => s.KND).ToArray(); }
        }

        public String[] allLevels
		{
			get
			{
				// Folds every entry's levels into one array, removing duplicates after each entry.
				// Entries with levels [x, y] and [y, z] give x, y, z. With no entries the result
				// is an empty array.
				var repLevels = new String[0];
				foreach (var levels in docsToFind.Select(s => s.reportLevels))
				{
					repLevels = repLevels.Concat(levels).Distinct().ToArray();
				}
                
				return repLevels;
			}
		}

        public int[] allYears
        {
            get
            {
				// Same fold as allLevels, applied to years. Entries with [2020] and [2020, 2021]
				// give 2020 and 2021.
				int[] years = new int[0];
				foreach (var year in docsToFind.Select(s => s.Years))
				{
					years = years.Concat(year).Distinct().ToArray();
				}

                return years;
            }
        }
    }

    /// <summary>
    /// Информация о файле ФинЗ
    /// </summary>
    [Serializable]
    public class DocFinZInfo : ReadOnlyBase<DocFinZInfo>
    {
        public static readonly PropertyInfo<Guid> DocIDProperty = RegisterProperty<Guid>(c => c.DocID);
        public Guid? DocID
        {
            // Unlike the other info types here, these getters use GetProperty, which goes through
            // CSLA's property read authorization.
            get { return GetProperty(DocIDProperty);  }
        }

        public static readonly PropertyInfo<String> DocFormNumProperty = RegisterProperty<String>(c => c.DocFormNum);
        public String DocFormNum
        {
            get { return GetProperty(DocFormNumProperty); }
        }

        public static readonly PropertyInfo<String> VersionProperty = RegisterProperty<String>(c => c.Version);
        public String Version
        {
            get { return GetProperty(VersionProperty); }
        }

        public static readonly PropertyInfo<String> KNDProperty = RegisterProperty<String>(c => c.KND);
        public String KND
        {
            get { return GetProperty(KNDProperty); }
        }

        public static readonly PropertyInfo<String> DocNameProperty = RegisterProperty<String>(c => c.DocName);
        public String DocName
        {
            get { return GetProperty(DocNameProperty); }
        }

        public static readonly PropertyInfo<int> InstanceNoProperty = RegisterProperty<int>(c => c.InstanceNo);
        public int InstanceNo
        {
            get { return GetProperty(InstanceNoProperty); }
        }

        public static readonly PropertyInfo<int> CorrectionNoProperty = RegisterProperty<int>(c => c.CorrectionNo);
        public int CorrectionNo
        {
            get { return GetProperty(CorrectionNoProperty); }
        }

        public static readonly PropertyInfo<int> PeriodIndexProperty = RegisterProperty<int>(c => c.PeriodIndex);
        public int PeriodIndex
        {
            get { return GetProperty(PeriodIndexProperty); }
        }

        public static readonly PropertyInfo<String> PeriodNameProperty = RegisterProperty<String>(c => c.PeriodName);
        public String PeriodName
        {
            get { return GetProperty(PeriodNameProperty); }
        }

        public static readonly PropertyInfo<int> PeriodNamvOrderNumProperty = RegisterProperty<int>(c => c.PeriodNamvOrderNum);
        public int PeriodNamvOrderNum
        {
            get { return GetProperty(PeriodNamvOrderNumProperty); }
        }

        public static readonly PropertyInfo<int> DocStatusProperty = RegisterProperty<int>(c => c.DocStatus);
        public int DocStatus
        {
            get { return GetProperty(DocStatusProperty); }
        }

        /// <summary>
        /// Создает и загружает состояние нового экземпляра класса DocFinZInfo.
        /// </summary>
        public static DocFinZInfo createDocFinZInfo(Guid? DocID, String DocFormNum, String Version, String KND, String DocName,
            int InstanceNo, int CorrectionNo, int? PeriodIndex, String PeriodName, int? PeriodNamvOrderNum, int DocStatus)
        {
            // Builds the object with new and fills it through LoadProperty, which sets each field
            // without running rules. Since none of the loads depends on another, their order does
            // not matter.
            var fzi = new DocFinZInfo();
            fzi.LoadProperty(DocIDProperty, DocID);
            fzi.LoadProperty(DocFormNumProperty, DocFormNum);
            fzi.LoadProperty(VersionProperty, Version);
            fzi.LoadProperty(KNDProperty, KND);
            fzi.LoadProperty(DocNameProperty, DocName);
            fzi.LoadProperty(InstanceNoProperty, InstanceNo);
            fzi.LoadProperty(CorrectionNoProperty, CorrectionNo);
            fzi.LoadProperty(PeriodIndexProperty, PeriodIndex);
            fzi.LoadProperty(PeriodNameProperty, PeriodName);
            fzi.LoadProperty(PeriodNamvOrderNumProperty, PeriodNamvOrderNum);
            fzi.LoadProperty(DocStatusProperty, DocStatus);

            return fzi;
        }
    }

    /// <summary>
    /// Список информация о файлах ФинЗ
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStreamFinZ.Info.DocFinZInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocFinZInfoList : ReadOnlyListBase<DocFinZInfoList, DocFinZInfo>
    {
        /// <summary>
        /// The criteria object is serializable, so it can travel to the factory whether the data
        /// portal runs locally or remotely.
        /// </summary>
        public static DocFinZInfoList GetDocList(criteriaDocFinZInfoList criteria)
        {
            return DataPortal.Fetch<DocFinZInfoList>(criteria);
        }
    }
}
