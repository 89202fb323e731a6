/*
 * Holds one editable record of string fields and moves it to and from a dictionary of cell values
 * keyed by cell address. Each property carries a DisplayName whose text is a 12-digit cell id, not
 * a caption. ToEntity and ToDictionary both use reflection to read that id from the first
 * attribute on each public instance property, convert it with CellKey.ConvertCellNumber, and then
 * read or write the matching cell. ToEntity fills a new object and then clears its dirty state, so
 * an object just loaded from cells reports no changes until a property is set. MarkNotDirty lets
 * outside callers do the same reset later.
 */
using System.ComponentModel;
using Csla;
using DrasaVex.Core;
using DrasaVex.Domain.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Domain.CrsDocument.Edit
{
    /// <summary>
    /// A CSLA business object: the static PropertyInfo fields register each property with the base
    /// class, so GetProperty and SetProperty hold the values and drive the dirty tracking.
    /// </summary>
    [Serializable]
    public class CrsEdit : BusinessBase<CrsEdit>
    {
        /// <summary>
        /// Every field and property pair below follows this pattern: the registered PropertyInfo
        /// backs the value, and setting it through SetProperty marks the object dirty when the
        /// value changes.
        /// </summary>
        public static readonly PropertyInfo<string> YearProperty = RegisterProperty<string>(c => c.Year);
        /// <summary>
        /// The DisplayName text is the cell id that ToEntity and ToDictionary read. It must stay a
        /// 12-digit string and the first attribute on the property, or both methods skip the
        /// property.
        /// </summary>
        [DisplayName("600010300002")]
        public string Year
        {
            get { return GetProperty(YearProperty); }
            set { SetProperty(YearProperty, value); }
        }

        public static readonly PropertyInfo<string> ModeTextProperty = RegisterProperty<string>(c => c.ModeText);
        [DisplayName("600000200002")]
        public string ModeText
        {
            get { return GetProperty(ModeTextProperty); }
            set { SetProperty(ModeTextProperty, value); }
        }

        public static readonly PropertyInfo<string> ModeProperty = RegisterProperty<string>(c => c.Mode);
        [DisplayName("600000200003")]
        public string Mode
        {
            get { return GetProperty(ModeProperty); }
            set { SetProperty(ModeProperty, value); }
        }

        public static readonly PropertyInfo<string> FamilyProperty = RegisterProperty<string>(c => c.Family);
        [DisplayName("600001300002")]
        public string Family
        {
            get { return GetProperty(FamilyProperty); }
            set { SetProperty(FamilyProperty, value); }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        [DisplayName("600001400002")]
        public string Name
        {
            get { return GetProperty(NameProperty); }
            set { SetProperty(NameProperty, value); }
        }

        public static readonly PropertyInfo<string> FatherNameProperty = RegisterProperty<string>(c => c.FatherName);
        [DisplayName("600001500002")]
        public string FatherName
        {
            get { return GetProperty(FatherNameProperty); }
            set { SetProperty(FatherNameProperty, value); }
        }

        public static readonly PropertyInfo<string> PhoneProperty = RegisterProperty<string>(c => c.Phone);
        [DisplayName("600001700002")]
        public string Phone
        {
            get { return GetProperty(PhoneProperty); }
            set { SetProperty(PhoneProperty, value); }
        }

        public static readonly PropertyInfo<string> EmailProperty = RegisterProperty<string>(c => c.Email);
        [DisplayName("600001800002")]
        public string Email
        {
            get { return GetProperty(EmailProperty); }
            set { SetProperty(EmailProperty, value); }
        }

        public static readonly PropertyInfo<string> DescriptionProperty = RegisterProperty<string>(c => c.Description);
        [DisplayName("600001900002")]
        public string Description
        {
            get { return GetProperty(DescriptionProperty); }
            set { SetProperty(DescriptionProperty, value); }
        }

        public static readonly PropertyInfo<string> InnOgrnProperty = RegisterProperty<string>(c => c.InnOgrn);
        [DisplayName("600002000002")]
        public string InnOgrn
        {
            get { return GetProperty(InnOgrnProperty); }
            set { SetProperty(InnOgrnProperty, value); }
        }

        public static readonly PropertyInfo<string> MessageRefIdProperty = RegisterProperty<string>(c => c.MessageRefId);
        [DisplayName("600000400002")]
        public string MessageRefId
        {
            get { return GetProperty(MessageRefIdProperty); }
            set { SetProperty(MessageRefIdProperty, value); }
        }

        public static readonly PropertyInfo<string> NameTypeTextProperty = RegisterProperty<string>(c => c.NameTypeText);
        [DisplayName("700000800002")]
        public string NameTypeText
        {
            get { return GetProperty(NameTypeTextProperty); }
            set { SetProperty(NameTypeTextProperty, value); }
        }

        public static readonly PropertyInfo<string> NameTypeProperty = RegisterProperty<string>(c => c.NameType);
        [DisplayName("700000800003")]
        public string NameType
        {
            get { return GetProperty(NameTypeProperty); }
            set { SetProperty(NameTypeProperty, value); }
        }

        public static readonly PropertyInfo<string> NameOrgProperty = RegisterProperty<string>(c => c.NameOrg);
        [DisplayName("700000900002")]
        public string NameOrg
        {
            get { return GetProperty(NameOrgProperty); }
            set { SetProperty(NameOrgProperty, value); }
        }

        public static readonly PropertyInfo<string> AddressTypeTextProperty = RegisterProperty<string>(c => c.AddressTypeText);
        [DisplayName("700001100002")]
        public string AddressTypeText
        {
            get { return GetProperty(AddressTypeTextProperty); }
            set { SetProperty(AddressTypeTextProperty, value); }
        }

        public static readonly PropertyInfo<string> AddressTypeProperty = RegisterProperty<string>(c => c.AddressType);
        [DisplayName("700001100003")]
        public string AddressType
        {
            get { return GetProperty(AddressTypeProperty); }
            set { SetProperty(AddressTypeProperty, value); }
        }

        public static readonly PropertyInfo<string> AddressFixProperty = RegisterProperty<string>(c => c.AddressFix);
        [DisplayName("700001400002")]
        public string AddressFix
        {
            get { return GetProperty(AddressFixProperty); }
            set { SetProperty(AddressFixProperty, value); }
        }

        public static readonly PropertyInfo<string> AddressFixAddProperty = RegisterProperty<string>(c => c.AddressFixAdd);
        [DisplayName("700001500002")]
        public string AddressFixAdd
        {
            get { return GetProperty(AddressFixAddProperty); }
            set { SetProperty(AddressFixAddProperty, value); }
        }

        public static readonly PropertyInfo<string> AddressFreeProperty = RegisterProperty<string>(c => c.AddressFree);
        [DisplayName("700001600002")]
        public string AddressFree
        {
            get { return GetProperty(AddressFreeProperty); }
            set { SetProperty(AddressFreeProperty, value); }
        }

        public static readonly PropertyInfo<string> DocRefIdProperty = RegisterProperty<string>(c => c.DocRefId);
        [DisplayName("700001700002")]
        public string DocRefId
        {
            get { return GetProperty(DocRefIdProperty); }
            set { SetProperty(DocRefIdProperty, value); }
        }

        public static readonly PropertyInfo<string> CorrDocRefIdProperty = RegisterProperty<string>(c => c.CorrDocRefId);
        [DisplayName("700001800002")]
        public string CorrDocRefId
        {
            get { return GetProperty(CorrDocRefIdProperty); }
            set { SetProperty(CorrDocRefIdProperty, value); }
        }

        public static readonly PropertyInfo<string> RezTextProperty = RegisterProperty<string>(c => c.RezText);
        [DisplayName("700002000002")]
        public string RezText
        {
            get { return GetProperty(RezTextProperty); }
            set { SetProperty(RezTextProperty, value); }
        }

        public static readonly PropertyInfo<string> RezProperty = RegisterProperty<string>(c => c.Rez);
        [DisplayName("700002000003")]
        public string Rez
        {
            get { return GetProperty(RezProperty); }
            set { SetProperty(RezProperty, value); }
        }

        /// <summary>
        /// Заполнить значения сущности
        /// </summary>
        /// <param name="cells">Ячейки</param>
        public static CrsEdit ToEntity(Dictionary<string, string> cells)
        {
            // Starts from a fresh object, so any property whose cell is absent from the dictionary
            // keeps its default value.
            var entity = new CrsEdit();

            // Public instance properties include those inherited from the base class, and they go
            // through the same cell id filter as the ones declared here.
            foreach (var property in entity.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                // Reads the first constructor argument of the first attribute. For a string
                // argument, ToString returns the text wrapped in quotes, and Trim removes them, so
                // "600010300002" with quotes becomes 600010300002.
                var cellId = property.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('"');

                if (cellId.Length != 12 || !cellId.All(char.IsDigit)) continue; // Если свойство не привязано к ячейке, то оно не трогается

                string value;
                // No sheet number is passed here, so ConvertCellNumber uses its default. A missing
                // cell leaves the property untouched, unlike a failed conversion below, which
                // clears it.
                if (!cells.TryGetValue(CellKey.ConvertCellNumber(cellId), out value)) continue;
                try
                {
                    // Type checks go by name: Guid first, then any type whose full name contains
                    // System.DateTime (which also matches nullable DateTime), then nullable Int16.
                    // The properties declared here are all strings and take the last branch, which
                    // stores the text as it is, including null.
                    if (property.PropertyType.Name == "Guid")
                    {
                        property.SetValue(entity, new Guid(value));
                    }
                    else if (property.PropertyType.FullName.Contains("System.DateTime") && value != null)
                    {
                        // Dates and short integers are parsed with the client culture, the same
                        // culture ToDictionary uses to format DateTime values, so a written date
                        // reads back the same way.
                        property.SetValue(entity, Convert.ToDateTime(value, B2Culture.ClientCulture));
                    }
                    else if (property.PropertyType.FullName.Contains("System.Nullable`1[[System.Int16") && value != null)
                    {
                        property.SetValue(entity, Convert.ToInt16(value, B2Culture.ClientCulture));
                    }
                    else
                    {
                        property.SetValue(entity, value);
                    }
                }
                catch
                {
                    // Any failure in parsing or assigning, such as a null or malformed Guid
                    // string, clears this one property instead of aborting the whole load.
                    property.SetValue(entity, null);
                }
            }

            // После заполнения объекта, объект является чистым
            entity.MarkClean();
            return entity;
        }

        /// <summary>
        /// Преобразует свойства объекта в словарь ячеек
        /// </summary>
        /// <param name="numSheet">Номер листа</param>
        /// <param name="sheet">Объект</param>
        /// <returns></returns>
        public static Dictionary<string, string> ToDictionary(int numSheet, CrsEdit sheet)
        {
            // Only properties with a non-null value produce an entry, so an object with every
            // field unset yields an empty dictionary.
            var cells = new Dictionary<string, string>();

            foreach (var property in sheet.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
            {
                // Uses the same cell id extraction and 12-digit filter as ToEntity, so both
                // methods map the same set of properties.
                var cellId = property.CustomAttributes.ToList()[0].ConstructorArguments[0].ToString().Trim('"');

                if (cellId.Length != 12 || !cellId.All(char.IsDigit)) continue; // Если свойство не привязано к ячейке, то оно не трогается

                var value = property.GetValue(sheet);
                if (value == null) continue;
                // Only a property whose type is exactly DateTime is formatted with the client
                // culture; all other values, including the strings declared here, use their own
                // ToString.
                if (property.PropertyType.Name == "DateTime")
                {
                    // Keys here include numSheet, so the same object can be written to different
                    // sheets. If two properties resolve to the same key, the one enumerated later
                    // overwrites the earlier one.
                    cells[CellKey.ConvertCellNumber(cellId, numsheet: numSheet)] =
                        ((DateTime)value).ToString(B2Culture.ClientCulture);
                }
                else
                {
                    cells[CellKey.ConvertCellNumber(cellId, numsheet: numSheet)] = value.ToString();
                }
            }

            return cells;
        }

        /// <summary>
        /// MarkClean is protected in the CSLA base class, so this public wrapper lets callers
        /// outside the class reset the dirty state.
        /// </summary>
        public void MarkNotDirty()
        {
            MarkClean();
        }
    }
}
