/*
 * Read-only description of a reporting-stream type: its Id, enum kind, name, short name and a
 * Selected flag. SetObject lets a caller fill in the kind and names directly. The static
 * GetStateOfficeNameAndCode turns a stream kind and a code into a display label.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.ReportStreamType.Info
{
    [Serializable]
    public class ReportStreamTypeInfo : ReadOnlyBase<ReportStreamTypeInfo>
    {
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            get
            {
                return GetProperty(IdProperty);
            }
        }


        public static readonly PropertyInfo<Enums.ReportStreamType> TypeEnumProperty = RegisterProperty<Enums.ReportStreamType>(c => c.TypeEnum);
        public Enums.ReportStreamType TypeEnum
        {
            get
            {
                return GetProperty(TypeEnumProperty);
            }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get
            {

                return GetProperty(NameProperty);
            }
        }

        /// <summary>
        /// Uses LoadProperty, which skips authorization, rules and change notification, so it can
        /// fill an otherwise read-only object. Id is not set here and keeps whatever value it
        /// already had.
        /// </summary>
        public void SetObject(Enums.ReportStreamType typeEnum, string name, string shortName)
        {
            LoadProperty(TypeEnumProperty, typeEnum);
            LoadProperty(NameProperty, name);
            LoadProperty(ShortNameProperty, shortName);
        }

        public static readonly PropertyInfo<string> ShortNameProperty = RegisterProperty<string>(c => c.ShortName);
        public string ShortName
        {
            get
            {
                // ReadProperty skips the read-authorization check that the other getters make
                // through GetProperty. ShortName is therefore returned even where those getters
                // would fall back to defaults.
                return ReadProperty(ShortNameProperty);
            }
        }

        /// <summary>
        /// Делается так что бы можно было выбрать в диалоге 
        /// типы потоков без настроек (Выгрузки ЕГРЮЛ)
        /// </summary>
        public bool Selected
        {
            // A plain auto-property outside the registered CSLA properties. SetObject and the
            // field manager never touch it, and changing it raises no change notification.
            get;
            set;
        }

        /// <summary>
        /// Picks a prefix for the stream kind and appends code1; for example, Fns with code1 "123"
        /// gives "ФНС 123". FinMarket gets the same "ФНС" prefix as Fns, RosFinMon puts no space
        /// before the code, and any other kind throws ArgumentOutOfRangeException carrying the
        /// value.
        /// </summary>
        public static string GetStateOfficeNameAndCode(Enums.ReportStreamType streamType, string code1)
        {
            switch (streamType)
            {
                case Enums.ReportStreamType.Fns:
                    return String.Format("ФНС {0}", code1);
                case Enums.ReportStreamType.Fss:
                    return String.Format("ФСС {0}", code1);
                case Enums.ReportStreamType.Pfr:
                    return String.Format("ПФР {0}", code1);
                case Enums.ReportStreamType.RosStat:
                    return String.Format("РС {0}", code1);
                case Enums.ReportStreamType.Rpn:
                    return String.Format("РО {0}", code1);
                case Enums.ReportStreamType.FsRar:
                    return String.Format("ФСРАР {0}", code1);
                case Enums.ReportStreamType.FinMarket:
                    return String.Format("ФНС {0}", code1);
                case Enums.ReportStreamType.RosFinMon:
                    return String.Format("ФСФМ{0}", code1);
                default:
                    throw new ArgumentOutOfRangeException("streamType", streamType, null);
            }
        }
    }
}
