namespace DrasaVex.Domain.Util {
    using System;
    using System.Collections.Concurrent;

    /// <summary>
    /// Произвольные данных с ленивой загрузкой и возможностью инвалидации
    /// </summary>
    public class LazyLoadingData<TData> {
        /// <summary>
        /// Значение, загруженное?
        /// </summary>
        private bool fIsLoaded;

        /// <summary>
        /// Действие получения свойства
        /// </summary>
        private readonly Func<TData> fLoadingAction;

        /// <summary>
        /// Значение
        /// </summary>
        private TData fData = default(TData);

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="aLoadingAction">Действие получения свойства</param>
        public LazyLoadingData(Func<TData> aLoadingAction) {
            // A null loader is allowed. The first read then marks the value loaded and returns
            // default(TData).
            fLoadingAction = aLoadingAction;
        }

        /// <summary>
        /// Значение (загружается при первом обращении)
        /// </summary>
        public TData Value {
            get {
                EnsureLoaded();
                return fData;
            }
        }

        /// <summary>
        /// Установка значения, без вызова делегата-загрузчика
        /// </summary>
        public void OverrideValue(TData aValue) {
            fData = aValue;
            fIsLoaded = true;
        }

        /// <summary>
        /// Произведена ли попытка загрузить значения?
        /// </summary>
        public bool IsLoaded {
            get {
                return fIsLoaded;
            }
        }

        /// <summary>
        /// Гарантия загрузки значания
        /// </summary>
        private void EnsureLoaded() {
            // There is no locking. Concurrent first reads may run the loader more than once.
            if (!fIsLoaded) {
                if (fLoadingAction != null) {
                    // If the loader throws, fIsLoaded stays false, and the next read tries again.
                    fData = fLoadingAction();
                }
                fIsLoaded = true;
            }
        }

        /// <summary>
        /// Инвалидировать объект, т.е. после следующей попытки к нему обратиться значение будет перезагружено
        /// </summary>
        public void Invalidate() {
            if (fIsLoaded) {
                fIsLoaded = false;
                fData = default(TData);
            }
        }
    }

    /// <summary>
    /// Произвольные данных с ленивой загрузкой (c аргументом) и возможностью инвалидации
    /// </summary>
    public class LazyLoadingData<TData, TLoadingArg> {
        /// <summary>
        /// Значение, загруженное?
        /// </summary>
        private bool fIsLoaded;

        /// <summary>
        /// Действие получения значения
        /// </summary>
        private readonly Func<TLoadingArg, TData> fLoadingAction;

        /// <summary>
        /// Значение
        /// </summary>
        private TData fData = default(TData);

        /// <summary>
        /// Аргумент получения значения
        /// </summary>
        private TLoadingArg fLoadingArg;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="aLoadingArg">Аргумент получения значения</param>
        /// <param name="aLoadingAction">Действие получения значения</param>
        public LazyLoadingData(TLoadingArg aLoadingArg, Func<TLoadingArg, TData> aLoadingAction) {
            fLoadingAction = aLoadingAction;
            fLoadingArg = aLoadingArg;
        }

        /// <summary>
        /// Значение (загружается при первом обращении)
        /// </summary>
        public TData Value {
            get {
                EnsureLoaded();
                return fData;
            }
        }

        /// <summary>
        /// Произведена ли попытка загрузить значения?
        /// </summary>
        public bool IsLoaded {
            get {
                return fIsLoaded;
            }
        }

        /// <summary>
        /// Гарантия загрузки значания
        /// </summary>
        private void EnsureLoaded() {
            if (!fIsLoaded) {
                if (fLoadingAction != null) {
                    fData = fLoadingAction(fLoadingArg);
                }
                fIsLoaded = true;
            }
        }

        /// <summary>
        /// Инвалидировать объект, т.е. после следующей попытки к нему обратиться значение будет перезагружено
        /// </summary> 
        public void Invalidate() {
            if (fIsLoaded) {
                fIsLoaded = false;
                fData = default(TData);
            }
        }

        /// <summary>
        /// Инвалидировать объект, т.е. после следующей попытки к нему обратиться значение будет перезагружено (с учетом нового значения аргумента)
        /// </summary>
        public void Invalidate(TLoadingArg aLoadingArg) {
            // The new argument is stored even when nothing was loaded, so the next load always
            // uses it.
            if (fIsLoaded) {
                fIsLoaded = false;
                fData = default(TData);
            }
            fLoadingArg = aLoadingArg;
        }
    }
}
