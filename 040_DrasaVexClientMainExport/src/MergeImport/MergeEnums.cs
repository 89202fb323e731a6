/*
 * Declares three merge-import enums: join type, node type for table, row and cell, and the
 * operation to apply.
 */
namespace DrasaVex.Client.Main.Export.MergeImport
{
    internal enum EnMiJoinType
    {
        None,
        Criteria,
        Operation
    }

    internal enum EnMiNodeType
    {
        None,
        Table,
        Row,
        Cell
    }

    internal enum EnMiOperation
    {
        None,
        Sum,
        Append,
        Set,
        Del
    }
}
