namespace DrasaVex.Client.Desktop.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл ресурса .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, используемый этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DrasaVex.Client.Desktop.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Add_16x16 {
            get {
                object obj = ResourceManager.GetObject("Add_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap addfile_16x16 {
            get {
                object obj = ResourceManager.GetObject("addfile_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap addfile_16x162 {
            get {
                object obj = ResourceManager.GetObject("addfile_16x162", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap addfile_32x32 {
            get {
                object obj = ResourceManager.GetObject("addfile_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Apply_16x16 {
            get {
                object obj = ResourceManager.GetObject("Apply_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Apply_16x161 {
            get {
                object obj = ResourceManager.GetObject("Apply_16x161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap archive {
            get {
                object obj = ResourceManager.GetObject("archive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ArrowUp {
            get {
                object obj = ResourceManager.GetObject("ArrowUp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap black_arrow {
            get {
                object obj = ResourceManager.GetObject("black_arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap bonote_16x16 {
            get {
                object obj = ResourceManager.GetObject("bonote_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap bonote_16x161 {
            get {
                object obj = ResourceManager.GetObject("bonote_16x161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap bonote_32x32 {
            get {
                object obj = ResourceManager.GetObject("bonote_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap bonote_32x321 {
            get {
                object obj = ResourceManager.GetObject("bonote_32x321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Book {
            get {
                object obj = ResourceManager.GetObject("Book", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Books {
            get {
                object obj = ResourceManager.GetObject("Books", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Box {
            get {
                object obj = ResourceManager.GetObject("Box", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Building {
            get {
                object obj = ResourceManager.GetObject("Building", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap businessmen {
            get {
                object obj = ResourceManager.GetObject("businessmen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Calendar {
            get {
                object obj = ResourceManager.GetObject("Calendar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Cancel_16x16 {
            get {
                object obj = ResourceManager.GetObject("Cancel_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap certificate {
            get {
                object obj = ResourceManager.GetObject("certificate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap checkedblack_16x16 {
            get {
                object obj = ResourceManager.GetObject("checkedblack_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap checkedgreen_16x16 {
            get {
                object obj = ResourceManager.GetObject("checkedgreen_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap CheckXsd_16 {
            get {
                object obj = ResourceManager.GetObject("CheckXsd_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap City {
            get {
                object obj = ResourceManager.GetObject("City", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ClosedBranches {
            get {
                object obj = ResourceManager.GetObject("ClosedBranches", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ClosedStream {
            get {
                object obj = ResourceManager.GetObject("ClosedStream", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Construction {
            get {
                object obj = ResourceManager.GetObject("Construction", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Database_backup {
            get {
                object obj = ResourceManager.GetObject("Database_backup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Database_recovery {
            get {
                object obj = ResourceManager.GetObject("Database_recovery", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap DebugInfo {
            get {
                object obj = ResourceManager.GetObject("DebugInfo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap deletelist_16x16 {
            get {
                object obj = ResourceManager.GetObject("deletelist_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap deletelist_32x32 {
            get {
                object obj = ResourceManager.GetObject("deletelist_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap document_blue {
            get {
                object obj = ResourceManager.GetObject("document_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap document_blue_cross {
            get {
                object obj = ResourceManager.GetObject("document_blue_cross", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap document_gray {
            get {
                object obj = ResourceManager.GetObject("document_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap document_gray_16x16 {
            get {
                object obj = ResourceManager.GetObject("document_gray_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap document_green {
            get {
                object obj = ResourceManager.GetObject("document_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap document_red {
            get {
                object obj = ResourceManager.GetObject("document_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Icon, аналогичного (Значок).
        /// </summary>
        internal static System.Drawing.Icon document_red1 {
            get {
                object obj = ResourceManager.GetObject("document_red1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Edit_16x16 {
            get {
                object obj = ResourceManager.GetObject("Edit_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap editname_16x16 {
            get {
                object obj = ResourceManager.GetObject("editname_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap editname_32x32 {
            get {
                object obj = ResourceManager.GetObject("editname_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap edittask_16x16 {
            get {
                object obj = ResourceManager.GetObject("edittask_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap edittask_16x161 {
            get {
                object obj = ResourceManager.GetObject("edittask_16x161", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap edittask_32x32 {
            get {
                object obj = ResourceManager.GetObject("edittask_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Employee {
            get {
                object obj = ResourceManager.GetObject("Employee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ExportPeriod_16a {
            get {
                object obj = ResourceManager.GetObject("ExportPeriod_16a", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ExportPeriod_32a {
            get {
                object obj = ResourceManager.GetObject("ExportPeriod_32a", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap feature_16x16 {
            get {
                object obj = ResourceManager.GetObject("feature_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap feature_32x32 {
            get {
                object obj = ResourceManager.GetObject("feature_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap FileInFolder {
            get {
                object obj = ResourceManager.GetObject("FileInFolder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap find_next_16 {
            get {
                object obj = ResourceManager.GetObject("find_next_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap fns_2015 {
            get {
                object obj = ResourceManager.GetObject("fns_2015", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap fns_2015_small {
            get {
                object obj = ResourceManager.GetObject("fns_2015_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap folder_16x16 {
            get {
                object obj = ResourceManager.GetObject("folder_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap folder01 {
            get {
                object obj = ResourceManager.GetObject("folder01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap folder02 {
            get {
                object obj = ResourceManager.GetObject("folder02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap folder03 {
            get {
                object obj = ResourceManager.GetObject("folder03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap folder04 {
            get {
                object obj = ResourceManager.GetObject("folder04", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap folder05 {
            get {
                object obj = ResourceManager.GetObject("folder05", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap folder06 {
            get {
                object obj = ResourceManager.GetObject("folder06", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap folder07 {
            get {
                object obj = ResourceManager.GetObject("folder07", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap folder08 {
            get {
                object obj = ResourceManager.GetObject("folder08", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap folder09 {
            get {
                object obj = ResourceManager.GetObject("folder09", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Folder1 {
            get {
                object obj = ResourceManager.GetObject("Folder1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap folder10 {
            get {
                object obj = ResourceManager.GetObject("folder10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap fss_info_green {
            get {
                object obj = ResourceManager.GetObject("fss_info_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap fss_send_green {
            get {
                object obj = ResourceManager.GetObject("fss_send_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap GnivcTester {
            get {
                object obj = ResourceManager.GetObject("GnivcTester", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap gray_none_16 {
            get {
                object obj = ResourceManager.GetObject("gray_none_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap green_checked_32 {
            get {
                object obj = ResourceManager.GetObject("green_checked_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap home {
            get {
                object obj = ResourceManager.GetObject("home", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap image61 {
            get {
                object obj = ResourceManager.GetObject("image61", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ImportToDoc_16 {
            get {
                object obj = ResourceManager.GetObject("ImportToDoc_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ImportToDoc_32 {
            get {
                object obj = ResourceManager.GetObject("ImportToDoc_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Info_16x16 {
            get {
                object obj = ResourceManager.GetObject("Info_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap InProgress_red {
            get {
                object obj = ResourceManager.GetObject("InProgress_red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap InProgress_red_16 {
            get {
                object obj = ResourceManager.GetObject("InProgress_red_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap InsertPage {
            get {
                object obj = ResourceManager.GetObject("InsertPage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Interface1 {
            get {
                object obj = ResourceManager.GetObject("Interface1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap KeLite {
            get {
                object obj = ResourceManager.GetObject("KeLite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap KeLite_16 {
            get {
                object obj = ResourceManager.GetObject("KeLite_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap KonturExtern {
            get {
                object obj = ResourceManager.GetObject("KonturExtern", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap KonturExtern_16 {
            get {
                object obj = ResourceManager.GetObject("KonturExtern_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap KonturExtern3_16 {
            get {
                object obj = ResourceManager.GetObject("KonturExtern3_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap KonturFocus {
            get {
                object obj = ResourceManager.GetObject("KonturFocus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap KonturFocus_16 {
            get {
                object obj = ResourceManager.GetObject("KonturFocus_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap KonturInvoicePlus {
            get {
                object obj = ResourceManager.GetObject("KonturInvoicePlus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap KonturInvoicePlus_16 {
            get {
                object obj = ResourceManager.GetObject("KonturInvoicePlus_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap KonturNormative {
            get {
                object obj = ResourceManager.GetObject("KonturNormative", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap KonturNormative_16 {
            get {
                object obj = ResourceManager.GetObject("KonturNormative_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap leftright_32x32 {
            get {
                object obj = ResourceManager.GetObject("leftright_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Letter {
            get {
                object obj = ResourceManager.GetObject("Letter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap link_blue {
            get {
                object obj = ResourceManager.GetObject("link_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Icon, аналогичного (Значок).
        /// </summary>
        internal static System.Drawing.Icon MainLogo {
            get {
                object obj = ResourceManager.GetObject("MainLogo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Man_Add_16 {
            get {
                object obj = ResourceManager.GetObject("Man_Add_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Man_Del_16 {
            get {
                object obj = ResourceManager.GetObject("Man_Del_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Man_Dict_16 {
            get {
                object obj = ResourceManager.GetObject("Man_Dict_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Man_View_16 {
            get {
                object obj = ResourceManager.GetObject("Man_View_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Man_View2_16 {
            get {
                object obj = ResourceManager.GetObject("Man_View2_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Man04_16 {
            get {
                object obj = ResourceManager.GetObject("Man04_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap MoveUp_32x32 {
            get {
                object obj = ResourceManager.GetObject("MoveUp_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap MoveUp_32x321 {
            get {
                object obj = ResourceManager.GetObject("MoveUp_32x321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap News_16x16 {
            get {
                object obj = ResourceManager.GetObject("News_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap next_32x32 {
            get {
                object obj = ResourceManager.GetObject("next_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Icon, аналогичного (Значок).
        /// </summary>
        internal static System.Drawing.Icon PageSetup_16x16 {
            get {
                object obj = ResourceManager.GetObject("PageSetup_16x16", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Paper1 {
            get {
                object obj = ResourceManager.GetObject("Paper1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Passed_blue {
            get {
                object obj = ResourceManager.GetObject("Passed_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Passed_blue_16 {
            get {
                object obj = ResourceManager.GetObject("Passed_blue_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap password_change {
            get {
                object obj = ResourceManager.GetObject("password_change", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap password_change_16 {
            get {
                object obj = ResourceManager.GetObject("password_change_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap PElse {
            get {
                object obj = ResourceManager.GetObject("PElse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap PElse_E {
            get {
                object obj = ResourceManager.GetObject("PElse_E", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap PElse_F {
            get {
                object obj = ResourceManager.GetObject("PElse_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap people {
            get {
                object obj = ResourceManager.GetObject("people", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap PMonth {
            get {
                object obj = ResourceManager.GetObject("PMonth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap PMonth_E {
            get {
                object obj = ResourceManager.GetObject("PMonth_E", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap PMonth_F {
            get {
                object obj = ResourceManager.GetObject("PMonth_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap png_transparent_computer_icons_human_resource_management_system_employee_computer_human_resource_management_public_relations_business_thumbnail {
            get {
                object obj = ResourceManager.GetObject("png-transparent-computer-icons-human-resource-management-system-employee-computer-human-resource-management-public-relations-business-thumbnail", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap PQuarter {
            get {
                object obj = ResourceManager.GetObject("PQuarter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap PQuarter_E {
            get {
                object obj = ResourceManager.GetObject("PQuarter_E", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap PQuarter_F {
            get {
                object obj = ResourceManager.GetObject("PQuarter_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap PrintViaPDF_16x16 {
            get {
                object obj = ResourceManager.GetObject("PrintViaPDF_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap PrivatePerson {
            get {
                object obj = ResourceManager.GetObject("PrivatePerson", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Ready_green {
            get {
                object obj = ResourceManager.GetObject("Ready_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Ready_green_16 {
            get {
                object obj = ResourceManager.GetObject("Ready_green_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap red_danger_32 {
            get {
                object obj = ResourceManager.GetObject("red_danger_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap RibbonLogo {
            get {
                object obj = ResourceManager.GetObject("RibbonLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap selectdatamember_32x32 {
            get {
                object obj = ResourceManager.GetObject("selectdatamember_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Sheet {
            get {
                object obj = ResourceManager.GetObject("Sheet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap SkinLogo {
            get {
                object obj = ResourceManager.GetObject("SkinLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap SkinLogoMini {
            get {
                object obj = ResourceManager.GetObject("SkinLogoMini", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Splash2 {
            get {
                object obj = ResourceManager.GetObject("Splash2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Tester_16x16 {
            get {
                object obj = ResourceManager.GetObject("Tester_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap TextBox_16x16 {
            get {
                object obj = ResourceManager.GetObject("TextBox_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Updated_blue {
            get {
                object obj = ResourceManager.GetObject("Updated_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap Updated_blue_16 {
            get {
                object obj = ResourceManager.GetObject("Updated_blue_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap UsbDrive {
            get {
                object obj = ResourceManager.GetObject("UsbDrive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap WizardImage {
            get {
                object obj = ResourceManager.GetObject("WizardImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap yellow_danger_32 {
            get {
                object obj = ResourceManager.GetObject("yellow_danger_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ПФ_ok {
            get {
                object obj = ResourceManager.GetObject("ПФ_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap росприроднадзор_ok {
            get {
                object obj = ResourceManager.GetObject("росприроднадзор_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap росстат_ok {
            get {
                object obj = ResourceManager.GetObject("росстат_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap фсрар_ok {
            get {
                object obj = ResourceManager.GetObject("фсрар_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ФСС_ok {
            get {
                object obj = ResourceManager.GetObject("ФСС_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Поиск ресурса типа System.Drawing.Bitmap, аналогичного (Bitmap).
        /// </summary>
        internal static System.Drawing.Bitmap ФСС_ok_small {
            get {
                object obj = ResourceManager.GetObject("ФСС_ok_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
