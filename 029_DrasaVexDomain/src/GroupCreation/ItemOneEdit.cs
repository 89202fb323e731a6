/*
 * Editable CSLA business object for one item row: an image number, several code and name strings,
 * and error, warning and message fields. The ObjectFactory attribute sends the CSLA data portal to
 * the named factory type for persistence, so this class holds only registered properties.
 */
using System;
using Csla;
using Csla.Server;
using System.ComponentModel.DataAnnotations;

namespace DrasaVex.Domain.GroupCreation
{
    /// <summary>
    /// The factory type is given as an assembly-qualified string. A mismatch in the name is found
    /// only at run time, when the data portal resolves it.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.GroupCreation.ItemOneEditEditFactory, DrasaVex.Server.Factory.Main.SqlServer")] 
    public class ItemOneEdit : BusinessBase<ItemOneEdit>
    {

        #region Properties
        /// <summary>
        /// RegisterProperty takes the property name from the lambda. The returned PropertyInfo is
        /// the key that GetProperty and SetProperty use for the backing value.
        /// </summary>
        public static readonly PropertyInfo<Int16> ImageProperty =
          RegisterProperty<Int16>(c => c.Image);
        public Int16 Image
        {
            get { return GetProperty(ImageProperty); }
            // In CSLA, SetProperty marks the object dirty, runs the rules for this property and
            // raises PropertyChanged. It does this only when the value actually changes.
            set { SetProperty(ImageProperty, value); }
        }

        public static readonly PropertyInfo<String> KppProperty =
          RegisterProperty<String>(c => c.Kpp);
        public String Kpp
        {
            get { return GetProperty(KppProperty); }
            set { SetProperty(KppProperty, value); }
        }

        public static readonly PropertyInfo<String> NameProperty =
          RegisterProperty<String>(c => c.Name);
        public String Name
        {
            get { return GetProperty(NameProperty); }
            set { SetProperty(NameProperty, value); }
        }

        public static readonly PropertyInfo<String> NameStreamProperty =
          RegisterProperty<String>(c => c.NameStream);
        public String NameStream
        {
            get { return GetProperty(NameStreamProperty); }
            set { SetProperty(NameStreamProperty, value); }
        }

        public static readonly PropertyInfo<String> OKTMOProperty =
          RegisterProperty<String>(c => c.OKTMO);
        public String OKTMO
        {
            get { return GetProperty(OKTMOProperty); }
            set { SetProperty(OKTMOProperty, value); }
        }

        public static readonly PropertyInfo<String> TaxCodeProperty =
          RegisterProperty<String>(c => c.TaxCode);
        public String TaxCode
        {
            get { return GetProperty(TaxCodeProperty); }
            set { SetProperty(TaxCodeProperty, value); }
        }

        public static readonly PropertyInfo<String> PfrCodeProperty =
          RegisterProperty<String>(c => c.PfrCode);
        public String PfrCode
        {
            get { return GetProperty(PfrCodeProperty); }
            set { SetProperty(PfrCodeProperty, value); }
        }

        /// <summary>
        /// HasError, HasWarning and Messages are plain stored fields. Nothing in this class derives
        /// them from CSLA's broken rules or IsValid.
        /// </summary>
        public static readonly PropertyInfo<Boolean> HasErrorProperty =
          RegisterProperty<Boolean>(c => c.HasError);
        public Boolean HasError
        {
            get { return GetProperty(HasErrorProperty); }
            set { SetProperty(HasErrorProperty, value); }
        }

        public static readonly PropertyInfo<String> MessagesProperty =
          RegisterProperty<String>(c => c.Messages);
        public String Messages
        {
            get { return GetProperty(MessagesProperty); }
            set { SetProperty(MessagesProperty, value); }
        }

        public static readonly PropertyInfo<Boolean> HasWarningProperty =
          RegisterProperty<Boolean>(c => c.HasWarning);
        public Boolean HasWarning
        {
            get { return GetProperty(HasWarningProperty); }
            set { SetProperty(HasWarningProperty, value); }
        }

        /// <summary>
        /// Kept as a string, with no parsing or format check here.
        /// </summary>
        public static readonly PropertyInfo<String> IdFileProperty =
          RegisterProperty<String>(c => c.IdFile);
        public String IdFile
        {
            get { return GetProperty(IdFileProperty); }
            set { SetProperty(IdFileProperty, value); }
        }
        #endregion

    }
}
