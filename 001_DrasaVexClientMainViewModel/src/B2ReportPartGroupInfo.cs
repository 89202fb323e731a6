using System;

namespace DrasaVex.Client.Main.ViewModel
{
    /// <summary>
    /// Shared between the forms of one report, so the key counter is guarded by a lock.
    /// </summary>
    public class B2ReportPartGroupInfo
    {
        private readonly object _lock = new object();

        public String Id { get; set; }

        public String ReportId { get; set; }

        public String KeyTemplate { get; set; }

        protected int NextReportPartKey { get; set; }

        /// <summary>
        /// Максимальное количество вхождений одного шаблона в один тип документа
        /// </summary>
        public Int32 MaxOccurs { get; set; }

        /// <summary>
        /// Сообщение об ошибке ограничения на количество вхождений группы 
        /// </summary>
        public String MessageMaxOccurs { get; set; }


        /// <summary>
        /// Берем следующий ключ для формы. Нужно для того, чтобы задать уникальные ключи для контролов
        /// из разных форм этого отчета  
        /// </summary>
        /// <returns></returns>
        public int GetNextReportPartKey()
        {
            // Read and increment happen under one lock. Two callers therefore never get the same
            // key. Starting from 5, the calls return 5, then 6, then 7.
            int next;

            lock (_lock)
            {
                next = NextReportPartKey;
                NextReportPartKey++;
            }

            return next;
        }

        /// <summary>
        /// Resets the counter. The next GetNextReportPartKey call returns i.
        /// </summary>
        public void SetNextReportPartKey(int i)
        {
            lock (_lock)
            {
                NextReportPartKey = i;
            }
        }
    }
}
