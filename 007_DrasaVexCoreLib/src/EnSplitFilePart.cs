namespace DrasaVex.CoreLib
{
	/// <summary>
	/// Путь или имя файла. Часто нужно бывает всё сделать в одном регистре, причём разобранными частями.
	/// </summary>
	public enum EnSplitFilePart
	{
		/// <summary>
		/// Только путь. В нижнем регистре, слеш на конце ВСЕГДА.
		/// </summary>
		Path,

		/// <summary>
		/// Имя файла без пути, без расширения, в нижнем регистре.
		/// </summary>
		Name,

		/// <summary>
		/// Только расширение, в нижнем регистре, БЕЗ ТОЧКИ.
		/// </summary>
		Ext,

		/// <summary>
		/// С расширением, имя в нижнем регистре.
		/// </summary>
		NameAndExt,
		NameExt = NameAndExt, FileName = NameAndExt, Extension = Ext, DriveAndPath = Path, WithoutPath = NameAndExt, NameWithoutExtension = Name,
		Folder = Path, FilenameWithExt = NameAndExt, NameWithExt = NameAndExt, FullName = NameAndExt,
		FullDir = Path, Filename = NameAndExt,
	}
}
