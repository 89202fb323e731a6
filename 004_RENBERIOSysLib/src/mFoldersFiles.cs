using System.IO;
using Microsoft.VisualBasic;

namespace RENBERIO.SysLib {
  public class mFoldersFiles {
    // Создает временную папку и возвращает имя новой папки
    // Можно работать, если папка не создана.
    // Когда aSubFolders заполнен, то к нему добавляется '\' в конце, если её нет
    public static string CreateTempFolder(string aFolders = "", string aSubFolders = "", string aPrefix = "") {
      // Returns a path ending with a backslash. For example, subfolder "Rep" and prefix "x_" give
      // "...\Rep\x_ab12cd34\".
      string vResult = "";
      string vFolder, vNewSubFolder;
      int i;

      // Получаем общую папку для создания подпапки
      if (aFolders != "") {
        vFolder = aFolders;
      }
      else {
        vFolder = Path.GetFullPath(GetTempPath());
      }

      // Добавляем '\' в конце, если её нет
      if (Strings.Right(vFolder, 1) != "\\") {
        vFolder += '\\';
      }

      string vNewSub = "";
      if (aSubFolders != "") {
        vNewSub = aSubFolders;
        // Добавляем '\' в конце, если её нет
        if (Strings.Right(vNewSub, 1) != "\\") {
          vNewSub += '\\';
        }
      }

      // Префикс добавляется перед случайной частью имени папки
      if (aPrefix != "") {
        vNewSub += aPrefix;
      }

      // Цикл по попыткам создания случайной папки
      for (i = 1; i <= 5; i++) {
        // The first 8 characters of GetRandomFileName are its name part before the dot.
        vNewSubFolder = vFolder + vNewSub + Strings.Left(Path.GetRandomFileName(), 8) + '\\';

        // Пробуем создать папку
        if (TryCreateFolder(vNewSubFolder)) {
          // Если удалось создать - возвращаем имя новой папки
          vResult = vNewSubFolder;
          return vResult;
        }
      }
      // Если папка не создана за 5 попыток
      vNewSubFolder = vFolder + vNewSub + Strings.Left(System.IO.Path.GetRandomFileName(), 8) + '\\';
      // The result of this last attempt is ignored, so the returned folder may not exist.
      CreateFolderWithAnyDeep(vNewSubFolder);

      vResult = vNewSubFolder;
      return vResult;
    }

    /// <summary>
    /// Попытка создания папки (без сообщения об ошибке)
    /// </summary>
    private static bool TryCreateFolder(string aFolderName) {
      try {
        return CreateFolderWithAnyDeep(aFolderName);
      }
      catch {
        return false;
      }
    }

    // Процедура, создающая папку с любой вложенностью
    public static bool CreateFolderWithAnyDeep(string aFolderName) {
      try {
        // CreateDirectory creates all missing parents and succeeds when the folder already exists.
        // So true does not mean the folder is new.
        System.IO.Directory.CreateDirectory(aFolderName);
        return true;
      }
      catch {
        return false;
      }
    }

    // Функция, проверяющая наличие папки
    public bool IsFolderExists(string aFileName) {
      return Directory.Exists(aFileName);
    }

    public static string GetTempPath() {
      return Path.GetTempPath();
    }

    //
    // Процедура для удаления папки вместе со всем содержимым.
    //
    public static bool DeleteFolder(string aFolder, bool aCleanFirst = false, bool aSuppressErrors = false) {
      try {
        // Deletes recursively. Any failure, including a missing folder, returns false.
        System.IO.Directory.Delete(aFolder, true);
        return true;
      }
      catch {
        return false;
      }
    }

    // Функция, соединяющая пути(или папки с именем файла)
    public static string ConcatFileName(string aStr1, string aStr2) {
      string vResult;
      // Only one separator is removed on each side. "C:\a\" and "\b" give "C:\a\b", and an empty
      // aStr2 gives "C:\a\".
      if (aStr1 == "" && aStr2 == "") {
        vResult = "";
      }
      else if (aStr1 == "") {
        vResult = aStr2;
      }
      else {
        // Удаляем "\" для Str1, если он есть
        if (Strings.Right(aStr1, 1) == "\\") {
          aStr1 = Strings.Left(aStr1, aStr1.Length - 1);
        }
        // Удаляем "\" для Str2, если он есть
        if (Strings.Left(aStr2, 1) == "\\") {
          aStr2 = Strings.Mid(aStr2, 2);
        }
        vResult = aStr1 + "\\" + aStr2;
      }
      return vResult;
    }
  }
}
