using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;

using Unity;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Layout;

using DrasaVex.Client.Desktop.Module;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Desktop
{
	public partial class ImportExcelBD : DevExpress.XtraEditors.XtraForm, IExcelForm
	{
		/// <summary>
		/// Кнопка выполнения импорта в БД
		/// </summary>
		private void simpleButton10_Click(object sender, EventArgs e) 
		{
			if (runtime())
				return;
			if (excel_file_text.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("Не выбран файл с данными!", "Импорт в Баланс-2Н");
				return;
			}
			if (!System.IO.File.Exists(excel_file_text.Text))
			{
				System.Windows.Forms.MessageBox.Show("Выбранный файл с данными был удален или перемещен!", "Импорт в Баланс-2Н");
				return;
			}

			keep_open_excel = false;
			// было ли выбрано правило
			if (!we_see_rules)
			{
				if (edit_rules_chk.Checked && standart_radio.Checked)
				{
					go_to_rules(); // переход к заданию правил импорта из Excel-файла
					return;
				}
				else if (auto_radio.Checked)
				{
					save_version();
					stage_lbl.Text = "Производится автоматическая настройка. Ждите...";
					stage_lbl.Visible = true;
					stage_lbl.Refresh();
					int oldIndex = line_num_combo.SelectedIndex;
					// keep_open_excel is reset before the rules branch. It is set only when
					// automatic setup will not be followed by the rules editor, because in that
					// case the same spreadsheet is reused to fill the table.
					if (!edit_rules_chk.Checked) // если далее не будет навигации на правила, то нужно оставить Excel-файл, чтобы его можно было использовать для заполнения таблицы
						keep_open_excel = true;
					if (!auto_config())
					{
						line_num_combo.SelectedIndex = oldIndex;
						stage_lbl.Text = "";
						return;
					}
					// Index 0 is not restored. In that case the selection chosen by auto_config
					// stays.
					if (oldIndex > 0)
						line_num_combo.SelectedIndex = oldIndex;
					stage_lbl.Text = "";
					if (edit_rules_chk.Checked)
					{
						go_to_rules(); // переход к заданию правил импорта из Excel-файла
						return;
					}
				}
			}

			// проверяем доступность данных для импорта
			if (data_table.Rows.Count <= 1) // в первой строке - заголовки
			{
				System.Windows.Forms.MessageBox.Show("Не задано ни одного правила!", "Импорт в Баланс-2Н");
				return;
			}
						
			last_line = 0;
			if (equal_radio.Checked)
			{
				if (!line_num_text.Text.isnumeric())
				{
					System.Windows.Forms.MessageBox.Show("Значение номера последней строки данных должно быть числом!", "Импорт в Баланс-2Н");
					return;
				}
				// isnumeric may accept decimals or negatives. These characters are rejected so
				// that only a positive whole number passes.
				if (line_num_text.Text.instr(".") > 0 || line_num_text.Text.instr(",") > 0 || line_num_text.Text.instr("-") > 0)
				{
					System.Windows.Forms.MessageBox.Show("Значение номера последней строки данных должно быть целым положительным числом!", "Импорт в Баланс-2Н");
					return;
				}
				// Overflow or a format error leaves last_line at 0, which the next check rejects.
				try { last_line = Convert.ToInt32(line_num_text.Text); } catch { } // преобразуем номер последней строки в число
				if (last_line == 0)
				{
					System.Windows.Forms.MessageBox.Show("Значение номера последней строки данных не может быть нулем!", "Импорт в Баланс-2Н");
					return;
				}
			}
						
			add_data = add_lines_check.Checked; // добавлять данные в конец таблицы или заменять таблицу на новую
			
			max_line = 0; has_data = false;

			string rowPartCode = PartCode + "0000000000"; // код строки раздела
			Guid doc = Guid.Empty; // код документа
			Guid part = Guid.Empty; // код раздела

			dynamic manager = null;

			if (!big)
			{
				manager = _container.Resolve<IB2DocumentManager>();
				manager.RefreshDocumentData(report_id);
				// An unparsable document or part id ends the click silently, with no message.
				bool p1 = Guid.TryParse(DocId, out doc);
				if (!p1)
					return;
				bool p2 = Guid.TryParse(report_id, out part);
				if (!p2)
					return;

				// Whatever IsEmptyPart returns is taken as "the table already holds rows". When it
				// is true, numbering continues after the highest existing element number, so
				// max_line gets that number plus one.
				has_data = manager.IsEmptyPart(part, rowPartCode);
				if (has_data)
				{
					// The element code is the part code, four zeros, then a digit. Form 803 ends
					// in 5 and every other form ends in 4.
					string elemCode = PartCode + "0000" + (DocFormNum == "803" ? "5" : "4");
					max_line = B2DynamicContainer.Instance.GetElement(report_id, rowPartCode, elemCode, "0").ElemMaxNum + 1;
				}
			}

			// Tables with many rows take a different path. There, emptiness comes from a query on
			// the document and part codes, because has_data is only computed on the normal path.
			if (has_data || (big && !DrasaVex.Domain.BigData.Command.IsEmptyPartBigDataCommand.Execute(new Guid(DocId), PartCode))) 
			{
				if (!add_data) // если не нужно добавлять данные в конец таблицы
				{
					if (System.Windows.Forms.MessageBox.Show("Внимание! В таблице уже есть записи! Опция \"Добавлять данные в конец таблицы\" не выбрана. Поэтому, если Вы продолжите, то все ранее введенные в таблицу записи будут УДАЛЕНЫ. Удалить все записи в таблице перед импортом новых данных?", "Импорт из Excel-файла", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						// For tables with many rows, clearing more than 100 cached rows asks for a
						// second confirmation. Answering No unloads the spreadsheet and cancels
						// the import.
						if (big && DrasaVex.Client.Main.Controller.BigData.Cash.B2RowsCashContainer.GetBigRowCount(DocId, PartCode) > 100 && System.Windows.Forms.MessageBox.Show("Вы уверены, что хотите удалить все записи в таблице перед импортом?", "Импорт из Excel-файла", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.No)
						{
							unload_excel(true);
							return;
						}

						// очищаем и выставляем раздел на пересчет
						used = true;
						stage_lbl.Text = "Очистка таблицы...";
						max_line = 0;
						stage_lbl.Visible = true;
						stage_lbl.Refresh();
						try
						{
							if (big)
							{
								DrasaVex.Client.Main.Controller.BigData.Cash.B2RowsCashContainer.RemoveReportPartData(DocId, PartCode);
							}
							else
							{
								manager.ClearPart(doc, rowPartCode);
							}
						}
						catch { }
						stage_lbl.Visible = false;

					}
					else
					{
						unload_excel(true);
						return;
					}
				}
				else if (big)
				{
					// When appending to a table with many rows, only the empty placeholder row is
					// dropped, so new rows follow the existing ones.
					DrasaVex.Client.Main.Controller.BigData.Cash.B2RowsCashContainer.RemoveEmptyRow(DocId, PartCode);
				}
			}
			else
			{
				if (big)
				{
					DrasaVex.Client.Main.Controller.BigData.Cash.B2RowsCashContainer.RemoveEmptyRow(DocId, PartCode);
				}
				else if (!has_data || !add_data) 
				{
					manager.ClearPart(doc, rowPartCode);
				}
			}
			
			import();
		}

		/// <summary>
		/// Проверить, загружен ли Excel (Microsoft Excel (TM))
		/// </summary>
		/// <returns name="status">Статус загруженности</returns>
		private bool excel_loaded() {
			Process[] proclist = Process.GetProcesses();
			// The name is matched case-insensitively against "excel". Any running Excel instance
			// counts, not only one started by this form.
			foreach (Process proc in proclist) if (proc.ProcessName.lcase() == "excel") return true;
			return false;
		}

		/// <summary>
		/// Является ли элемент, находящийся в данном столбце, многозначным
		/// </summary>
		/// <param name="fieldname">Содержимое ячейки первой строки</param>
		/// <returns name="result">Результат проверки</returns>
		private bool IsMultiple(string fieldname)
		{
			int i;
			for (i = 0; i < Rules_Info.k; i++)
				if (Rules_Info.cell_caption[i] == fieldname)
					return Rules_Info.cell_code[i].instr(".") > 0;
			return false;
		}

		/// <summary>
		/// Является ли элемент, находящийся в данном столбце, над-многозначным
		/// </summary>
		/// <param name="fieldname">Содержимое ячейки первой строки</param>
		/// <returns name="result">Результат проверки</returns>
		private bool IsPseudoMultiple(string fieldname)
		{
			int i;
			// The scan starts at index 1, so the entry at index 0 is never checked here, unlike in
			// IsMultiple.
			for (i = 1; i < Rules_Info.k; i++)
				if (Rules_Info.cell_caption[i] == fieldname)
					return Rules_Info.cell_type[i].right(1) == "+";
			return false;
		}
	}
}
