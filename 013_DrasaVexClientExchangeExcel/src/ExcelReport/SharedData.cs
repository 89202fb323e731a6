using System;
using System.Collections.Generic;

using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Exchange.Excel.Common.Templater;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Exchange.Excel.ExcelReport
{
    /// <summary>
    /// Base for a data source shared by several report parts. A derived class fills the data in
    /// insertData and reports its progress through progressBlock.
    /// </summary>
    public abstract class SharedData
    {
        protected Guid docID;
        protected DocMan docMan;
        protected string docFormNum;
        /// <summary>
        /// Интерфейс ProgressBlock идущий на ProgressMessangerForm
        /// </summary>
        public IProgressBlock progressBlock { get; set; }

        /// <summary>
        /// Абстрактный метод для заполнения данными реализующих классов.
        /// </summary>
        public abstract void insertData();

        /// <summary>
        /// Конструктор.
        /// Инициализация полей docFormNum и docId. Так же создаётся объект класса DocMan
        /// </summary>
        /// <param name="docFormNum">формат документа</param>
        /// <param name="docID">идентификатор по ексель файлу</param>
        public SharedData(string docFormNum, Guid docID)
        {
            this.docFormNum = docFormNum;
            this.docID = docID;
            // The DocMan is created in the constructor, so every instance is bound to the document
            // it was built with.
            docMan = new DocMan(this.docID, false);
        }

        /// <summary>
        /// By default no writer is accepted, so AddWriter returns false until a derived class
        /// overrides this check.
        /// </summary>
        protected virtual bool needThisWriter(dataWriter dw)
        {
            return false;
        }

        List<dataWriter> _writers;
        public List<dataWriter> Writers
        {
            get { return _writers ?? (_writers = new List<dataWriter>()); }
        }

        public bool AddWriter(dataWriter aWriter)
        {
            bool isSuccess = false;
            if (needThisWriter(aWriter))
            {
                isSuccess = true;
                Writers.Add(aWriter);
            }
            return isSuccess;
        }

        /// <summary>
        /// Выполняет поиск писателя по его имени WriterName
        /// </summary>
        public dataWriter WriterByName(string WriterName)
        {
            // Returns the first writer whose name matches, or null if none matches.
            return Writers.Find(w => WriterName == w.writerName);
        }

        float progresStep;

        /// <summary>
        /// Устанавливает интерфейс ProgresBlock, проверяет
        /// заполняется ли количество строк, если да, устанавливает значения
        /// свойств объекта progressBlock.
        /// </summary>
        /// <param name="count">размер массива с данными</param>
        protected void setBrogressBlock(int count)
        {
            // The step is computed even when there is no progress block, so stepProgressBlock
            // still works if a block is assigned later.
            if (null != progressBlock)
            {
                progressBlock.SetAppearance(true, 1, 0);
                progressBlock.IsProgressBarVisible = true;
                progressBlock.Position = 0.0;
            }
            
            // With a count of zero or less the step is 1, so a single step fills the bar. With a
            // count of 4 the step is 0.25.
            progresStep = 1f;
            if (count > 0)
            {
                progresStep = 1f / count;
            }
        }
        /// <summary>
        /// Продвигает индикатор выполнения на один шаг
        /// </summary>
        protected void stepProgressBlock()
        {
            if (null != progressBlock)
                progressBlock.Position = progressBlock.Position + progresStep;
        }

        /// <summary>
        /// Устанавливает индикатор выполнения в конечное положение
        /// </summary>
        protected void finallProgressBlock()
        {
            if (null != progressBlock)
                progressBlock.Position = 1.0;
        }

        /// <summary>
        /// Copies the arguments into a new array of the same length and order.
        /// </summary>
        public static string[] createStr(params string[] values)
        {
            string[] s = new string[values.Length];
            int i = 0;
            values.ForEach(v => s[i++] = v);

            return s;
        }
    }
}
