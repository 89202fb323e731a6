using System;
using System.Collections.Generic;

namespace DrasaVex.CoreLib.Data
{
	/// <summary>
	/// Абстрактный класс для физического чтения Data из Repo в буфер с использованием Enumerator для быстрого чтения следующей записи из буфера
	/// <para>
	/// Внутренний класс Enumerator помогает инкапсулировать код Enumerator, так что нужно только переопределить код создания считанной Data - ConvertContentToEntity()
	/// </para>
	/// </summary>
	public abstract class BufferedEntityReaderBase<TId, TContent, TEntity> : IReadOnlyCollection<TEntity>
	{
		protected IReadOnlyList<TId>     fIdItems;    // Идентификаторы записей для buffer reader
		protected Int32					fChunkSize;  // Размер buffer для одного чанка

		/// <summary>
		/// Вызываем для физического чтения данных по Id из Repo в буфер
		/// </summary>
		protected abstract void PhysicalReadChunk(Int32 aIdIndex, Int32 aCount, TContent[] aChunk);

		/// <summary>
		/// Конвертирует считанную информацию по id в аналитическую запись
		/// </summary>
		/// <param name="aContent">Информация по id</param>
		/// <returns>Аналитическая запись</returns>
		protected abstract TEntity ConvertContentToEntity(TContent aContent);


		/// <summary>
		/// Конструктор позволяющий задать свой размер chunk buffered reader
		/// </summary>
		public BufferedEntityReaderBase(IReadOnlyList<TId> aIdItems, Int32 aChunkSize)
		{
			fIdItems = aIdItems;
			fChunkSize = aChunkSize;
		}
		

		/// <summary>
		/// Конструктор со значениями размера chunk buffered reader по умолчанию
		/// </summary>
		public BufferedEntityReaderBase(IReadOnlyList<TId> aIdItems) : this(aIdItems, 0)
		{
			
		}
		
		
		/// <summary>
		/// Для потомков который нужно сразу же переопределить IdItems,
		/// чтобы потом быстро создать Enumerator с помощью перегруженного NewEnumerator
		/// </summary>
		protected BufferedEntityReaderBase()
		{
			fIdItems = null;
			fChunkSize = 0;
		}
		
		
		/// <summary>
		/// Возвращает размер кэша buffered reader по умолчанию для заполнения буфера
		/// </summary>
		protected virtual Int32 DefaultChunkSize()
		{
			return 50;
		}
		
		
		/// <summary>
		/// Функция возвращает количество записей, id которых есть во внутренней коллекции для buffered reader
		/// </summary>
		Int32 IReadOnlyCollection<TEntity>.Count
		{
			// A null id list counts as empty here, but MoveNext on an enumerator over a null list
			// throws.
			get { return fIdItems != null ? fIdItems.Count : 0; }
		}
		
		
		/// <summary>
		/// Метод создания Enumerator
		/// </summary>
		protected Enumerator NewEnumerator()
		{
			// Any chunk size that is not positive is replaced by the default, so the buffer always
			// has room for at least one record.
			Int32 aChunkSize = fChunkSize > 0 ? fChunkSize : DefaultChunkSize();
			return new Enumerator(fIdItems, aChunkSize, this.PhysicalReadChunk, this.ConvertContentToEntity);
		}


		#region IEnumerable<TEntity>

		IEnumerator<TEntity> IEnumerable<TEntity>.GetEnumerator()
		{
			return NewEnumerator();
		}
		
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return NewEnumerator();
		}

		#endregion

		
		public class Enumerator : IEnumerator<TEntity>
		{
			protected IReadOnlyList<TId>        fIdItems;   // Идентификаторы записей для buffer reader
            protected Int32                     fChunkSize; // Размер buffer для одного чанка
            protected Action<Int32, Int32, TContent[]>  fReadAction; // Действие для физического чтения записей из Repo
            protected Func<TContent, TEntity>   fConvertAction;   // Действие конвертации данных c id в  аналитическую запись
			
			protected Int32    fIndex;      // Локальный индекс для buffered Enumerator
			protected TContent[] fBuffer;   // Буфер для чанка
			protected Int32    fBufIndex;   // Локальный индекс для buffer
			protected Int32    fBufCount;   // Количество записей в buffer
			
	        protected TEntity fCurrent;     // Текущая запись
	
	        /// <summary>
	        /// The chunk size must be positive, because MoveNext indexes the buffer right after a
	        /// read.
	        /// </summary>
	        public Enumerator(IReadOnlyList<TId> aIdItems, Int32 aChunkSize, Action<Int32, Int32, TContent[]> aReadAction, Func<TContent,TEntity> aConvertAction)
	        {
	            fIdItems = aIdItems;
	            fChunkSize = aChunkSize;
	            fReadAction = aReadAction;
	            fConvertAction = aConvertAction;
	            
	            fIndex = -1;
				fBuffer = new TContent[fChunkSize];
	            fBufIndex = -1;
	            fBufCount = 0;
	
	            fCurrent = default(TEntity);
	        }
	        
	        
	        Boolean System.Collections.IEnumerator.MoveNext()
	        {
	            Int32 aIdItemsCount = fIdItems.Count;
	            
	            // Проверка выхода за границы записей
	            if (fIndex >= aIdItemsCount) return false;

	            fIndex++;
	            if (fIndex >= aIdItemsCount) {
					fBufIndex = -1;
		            fCurrent = default(TEntity);
		            return false;
	            }
				
	            // A new chunk is read only when the position moves past the records that are
	            // already buffered.
	            fBufIndex++;
				if (fBufIndex < fBufCount) {
					fCurrent = fConvertAction(fBuffer[fBufIndex]);
		            return true;
				}
				
				// Физическое чтение записей из Repo
				ClearBuffer();
				fBufCount = fChunkSize;
				// The last chunk is shortened to the ids that remain; for example, 120 ids with a
				// chunk of 50 gives reads of 50, 50 and 20.
				if (aIdItemsCount - fIndex < fBufCount) fBufCount = aIdItemsCount - fIndex;
				
				// The reader must fill slots 0 to count-1 with the content for ids starting at
				// fIndex.
				fReadAction(fIndex, fBufCount, fBuffer);
				
	            fBufIndex = 0;
	            fCurrent = fConvertAction(fBuffer[fBufIndex]);

	            return true;
	        }
	
	        
	        void IDisposable.Dispose()
	        {
	            
	        }
	
	        /// <summary>
	        /// Returns the default value before the first MoveNext and after the end is reached.
	        /// </summary>
	        protected TEntity GetCurrent()
	        {
	            return fCurrent;
	        }
	        
	        
	        
	        /// <summary>
	        /// Clears the buffer so that the next MoveNext reads again from the first id.
	        /// </summary>
	        void System.Collections.IEnumerator.Reset()
	        {
	            fIndex = -1;
				ClearBuffer();
	            fBufIndex = -1;
	            fBufCount = 0;

	            fCurrent = default(TEntity);
	        }
	
	        protected void ClearBuffer()
	        {
				if (fBuffer == null) fBuffer = new TContent[fChunkSize];
				for (Int32 i=0; i<fChunkSize; i++) {
					fBuffer[i] = default(TContent);
				}
	        }
	        
			#region IEnumerator<TEntity>

			TEntity IEnumerator<TEntity>.Current
			{
				get { return GetCurrent(); }
			}

			#endregion

			#region IEnumerator

			Object System.Collections.IEnumerator.Current
			{
				get { return GetCurrent(); }
			}
			#endregion
		}
	}
}
