using System.Collections.Generic;
using DrasaVex.Client.Main.Export.Formula;


namespace DrasaVex.Client.Main.Export.MergeImport {
  //
  //  Интерпретированный узел описания сшивки
  //
  internal class MerImpNode {
    //  Штук, общие
    public EnMiNodeType NodeType;
    /// <summary>
    /// The reader never sets this field, so it keeps its default value.
    /// </summary>
    public EnMiJoinType JoinType;
    public string KeyStr;  // Строка ключа
    public CellKey Key;  // Ключ таблицы/строки/ячейки
    public string CriteriaStr;  // Строка выражения-фильтра (только для таблицы, строки)
    public CompiledFormula Criteria;  // Скомпилированный объект для выражения-фильтра  (только для таблицы, строки)

    // Штуки, обобщённые для таблиц, строк и ячеек
    public EnMiOperation Operation;   // Операция над (запись, суммирование, добавление, удаление записей)
    /// <summary>
    /// For add this is never empty after reading: a comma is put in when no argument was given.
    /// </summary>
    public string OpArg;  // Аргумент этой операции: тип добавляемых записей, тип добавляемых к строке разделителей
    /// <summary>
    /// Null for a cell; for a table or row the list exists even when it is empty.
    /// </summary>
    public List<MerImpNode> Childs;  // Не-нуль только для таблицы или строки - список подчинённых узлов
  }
}
