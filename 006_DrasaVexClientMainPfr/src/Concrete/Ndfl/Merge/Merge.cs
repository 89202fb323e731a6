using System.Collections.Generic;
using System.Linq.Expressions;

using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Client.Main.Pfr.SDCore;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge
{
	// ПАРАМЕТРЫ, которые нужно учесть при слиянии: 
	//
	// Поиск ФЛ:
	// - тип и серия паспорта
	// - фамилия-имя-отчество
	// - номер паспорта
	//
	// Фильтры поиска:
	// - строгая проверка ФИО
	// - игнорировать букву 'Ё'
	// - игнорировать пробелы в серии и номере паспорта
	// - игнорировать тип удостоверения личности


	// список групп
	// слияния
	internal class MergingGroupsList : List<MergingGroup>
	{
		// добавить новую группу с единственным элементом
		public MergingGroup AddNewGroupWithSingleItem(MergingSubDoc_Base aItem)
		{
			var nGroup = new MergingGroup();
			nGroup.Add(aItem);
			Add(nGroup);
			return nGroup;
		}


		// убрать группы с одним элементом
		public void RemoveGroupsWithSingleItem()
		{
			// Groups with zero or one record have nothing to merge, so they are dropped.
			RemoveAll(x => x.SubDocs.Count <= 1);
		}


		// пост-процессинг (нумерация групп, установка главного)
		public void PostBuild()
		{
			var nCounter = 0;

			foreach (var nGroup in this)
			{
				nCounter++;
				nGroup.GroupNum = nCounter;
				// Each remaining group must end up with a main record before merging.
				nGroup.EnsureMainIsSet();
			}
		}
	}

	internal class ScanOptions
	{
		/// <summary>
		/// Chooses which kind of person search is used when merging.
		/// </summary>
		public EnMergeFind FindForMergingType;

		public bool UsePassportCriteria;
		public bool UseStrictFioCriteria;
		public bool IgnoreYo;
		public bool IgnoreSpacesInSerNum;
		public bool IgnorePaspType;

		// детектировать дубликаты
		public bool FindForDeletingClones;
	}
}
