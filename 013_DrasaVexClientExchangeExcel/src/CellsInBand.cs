using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Exchange.Excel
{
    /// <summary>
    /// Класс для создания описания для выводимых колонок реестра
    /// </summary>
    public class CellsInBand
    {
        public uint colCount;
        public uint maxLevel;

        /// <summary>
        /// A matrix indexed [column, level] holding header cells; one Cell instance is shared by
        /// every position it spans.
        /// </summary>
        public Cell[,] cellsInBand = null;

        private readonly List<B2GridBand> bands;
        private readonly List<B2GridColumn> columns;

        public CellsInBand(List<B2GridBand> lstBands, List<B2GridColumn> columns)
        {
            bands = lstBands;
            this.columns = columns;

            createAll();
        }

        public CellsInBand(B2Grid grid)
        {
            // Only visible bands and columns take part, so the matrix width equals the count of
            // visible columns.
            bands = grid.Bands.FindAll(bnd => bnd.Visible);
            columns = grid.Columns.FindAll(col => col.Visible);

            createAll();
        }

        /// <summary>
        /// Создание заголовков таблицы
        /// </summary>
        private void createAll()
        {
            colCount = (uint)columns.Count();
            // The height is the deepest nesting among the bands, and it is 0 when there are no
            // bands.
            maxLevel = computeDeepness(bands);

            if (null == cellsInBand) cellsInBand = new Cell[colCount, maxLevel];

            var next_X = 0U;

            foreach (var B2GridBand in bands)
                next_X += processBand2(B2GridBand, 0, next_X);
        }

        private uint processBand2(B2GridBand b, uint startY, uint startX)
        {
            // A hidden band takes no width and writes nothing.
            if (!b.Visible)
                return 0;

            Cell aCell = new Cell
            {
                DataType = new EnumValue<CellValues>(CellValues.String),
                CellValue = new CellValue(b.Caption),
                StyleIndex = (uint)(b.Align == CellAlignmentEnum.Left ? 18 : CellAlignmentEnum.Center == b.Align ? 19 : 2)
            };

            if (null == b.Childs || !b.Childs.Any())
            {
                // A leaf band fills every level from its own down to the bottom, and to the right
                // edge as well; later bands overwrite the cells from their own start column.
                for (uint idY = startY; idY < maxLevel; idY++)
                    for (var idX = startX; idX < colCount; idX++)
                        cellsInBand[idX, idY] = aCell;
                // The leaf width is its visible column count; hidden columns take no width. A
                // band with a null Columns list counts as one column wide.
                return b.Columns == null ? 1U : (uint)b.Columns.Count(c => c.Visible);
            }

            // The caption fills its level out to the right edge, and siblings that follow
            // overwrite from their own start.
            for (var idX = startX; idX < colCount; idX++)
                cellsInBand[idX, startY] = aCell;

            var res = 0U;
            foreach (var childBand in b.Childs)
                res += processBand2(childBand, startY + 1, res + startX);
            return res;
        }

        /// <summary>
        /// Рекурсивное размещение заголовка бэнда и его дочерних бэндов в матрице ячеек
        /// </summary>
        private void processBand(B2GridBand band, uint levelBand, uint startX, uint maxY, uint deepness, ref uint utlX, ref uint utlY)
        {
            Cell aCell = new Cell
            {
                StyleIndex = 2U,
                DataType = new EnumValue<CellValues>(CellValues.String),
                CellValue = new CellValue(band.Caption)
            };

            if (band.Childs != null)
            {
                // Only visible children count toward width and depth.
                var lstBnds = band.Childs.FindAll(v => v.Visible);
                var lc = computeDeepness(lstBnds);

                uint cX = startX, cY = utlY, maxUtlY = 0;
                foreach (var b in lstBnds)
                {
                    utlY = cY;
                    processBand(b, levelBand + 1, startX, maxY, lc, ref utlX, ref utlY);

                    startX += utlX;
                    //если utlY НЕ равна 0 - это лишняя строка!
                    if (maxUtlY < utlY) maxUtlY = utlY;
                }

                utlX = startX - cX;
                startX = cX;

                utlY = cY + maxUtlY;
                maxY -= utlY;
            }
            else
            {
                //если данная полоса, содержит столбцы, тогда реальное количество строк - 1
                utlX = (uint)band.Columns.Count(c => c.Visible);
                //существует обертка на предыдущем сегменте с заголовком, и обертка этого сегмента не имеет детей
            }

            //формально последний бэнд, не имеет детей, но у него есть колонки - именно они
            //сформируют шапку на своей высоте. В этом случае использовать "деформированную" шапку (высоту) не нужно
            var nY = 1U;
            // Only a band with deeper siblings is stretched in height to fill the levels left
            // below it; otherwise it takes one row.
            if (deepness > 1) //шапку можно деформировать по высоте
                nY = maxLevel - levelBand - utlY;

            for (uint f = 0; f < nY; f++)
                addCell(aCell, utlX, startX, maxY - f);

            utlY += nY;
        }

        private uint computeDeepness(List<B2GridBand> aLstBands)
        {
            // Null and empty lists both have depth 0. A non-empty list has depth at least 1.
            if (null == aLstBands || !aLstBands.Any()) return 0;

            var result = 1U;
            foreach (var band in aLstBands)
            {
                var r = probe(band);
                if (result < r) result = r;
            }

            return result;
        }

        private uint probe(B2GridBand b, uint level = 1)
        {
            // A band with a null Childs list counts as depth level; an empty list also returns
            // level, since the loop does not run.
            if (null == b.Childs) return level;

            var result = level;

            foreach (var childBand in b.Childs)
            {
                var r = probe(childBand, level + 1);

                if (r > result) result = r;
            }

            return result;
        }

        /// <summary>
        /// Метод заполнения матрицы значениями
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="aCcolCount"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void addCell(Cell cell, uint aCcolCount, uint x, uint y)
        {
            //Добавляем шапку таблицы в матрицу cellsInBand
            for (var w = x; w < x + aCcolCount; w++)
            {
                // Filling goes downward and stops at the first cell already occupied, so earlier
                // placements are kept.
                for (var h = y; h < maxLevel; h++)
                {
                    if (null == cellsInBand[w, h])
                        cellsInBand[w, h] = cell;
                    else break;
                }
            }
        }

        /// <summary>
        /// Итоговый метод получения данных ячейки
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <returns></returns>
        public Cell getCell(int X, int Y)
        {
            // Out-of-range or pre-build access returns null instead of throwing.
            if (Y >= 0 && X >= 0 &&
                null != cellsInBand && //<<< --- это если будут выполняться попытки доступа до полей colCount и maxLevel раньше времени!
                Y < maxLevel && X < colCount)
                return cellsInBand[X, Y];
            return null;
        }
    }
}
