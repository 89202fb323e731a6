/*
 * Saves and loads private-person edit objects for the CSLA data portal against SQL Server. Update
 * chooses one action from the object's deleted, new and dirty flags. Insert and update each write
 * a subject row through a stored procedure, then save the attached address and identity card, then
 * write the person row that stores their ids. All of this runs under one named transaction that is
 * committed only after the last procedure. Loading goes through Entity Framework with the subject,
 * address and certificate included in the query, and maps the row into a fresh object that is then
 * marked old.
 */
using System.Linq;
using Csla;
using Csla.Server;
using System;
using DrasaVex.Domain.PrivatePerson.Criteria;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity;
using DrasaVex.Domain.Address.Edit;
using DrasaVex.Domain.Certificate.Edit;
using DrasaVex.Domain.PrivatePerson.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.PrivatePerson.Edit
{
  public partial class PrivatePersonEditFactory : ObjectFactory
  {
    // A new, empty private person (DataPortal.Create without criteria).
    [RunLocal]
    public PrivatePersonEdit Create()
    {
        // Returned as is with no defaults loaded, so SubjectId starts as Guid.Empty and
        // InsertObject assigns one when it first writes the object.
        return new PrivatePersonEdit();
    }

    /// <summary>
    /// The flags are tested in order, deleted first, so a deleted object that is also new or dirty
    /// is never written. A deleted object that is still new is left untouched because it has no
    /// row. A clean, existing object is returned with no database call.
    /// </summary>
    [RunLocal]
    public DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit Update(DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit obj)
    {
      if (obj.IsDeleted)
      {
        if (!obj.IsNew)
        {
          // BypassPropertyChecks lets the persistence code read and set properties, such as
          // SubjectId or Address, without authorization and rule checks while the block runs.
          using (BypassPropertyChecks(obj))
            Delete(obj.Id);
          // After the delete the object is marked new, so saving it again would insert it instead
          // of updating a row that no longer exists.
          this.MarkNew(obj);
        }
      }
      else if (obj.IsNew)
      {
        using (BypassPropertyChecks(obj))
          InsertObject(obj);
        // The object is marked old only after the insert returns, so an exception leaves it new
        // and a retry inserts again.
        this.MarkOld(obj);
      }
      else if (obj.IsDirty)
      {
        using (BypassPropertyChecks(obj))
          UpdateObject(obj);
        this.MarkOld(obj);
      }
      return obj;
    }

    private void UpdateObject(DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit obj)
    {
      // The manager is fetched under the name "B2SqlDbContext". Both procedures bind
      // ctx.Transaction, so they succeed or fail together, and Commit at the end is reached only
      // when no command throws.
      using (var ctx = Csla.Data.TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
      {
        using (var cmd = new SqlCommand("UpdateSubject", ctx.Connection))
        {
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.Transaction = ctx.Transaction;
          cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
          cmd.Parameters.Add("@INN", SqlDbType.VarChar, 12).Value = obj.Inn;
          cmd.Parameters.Add("@KPP", SqlDbType.VarChar, 9).Value = System.DBNull.Value;
          // The short name is the last name followed by initials. For example, last "Smith", first
          // "John" and patronymic "Paul" give "Smith J. P.". An empty part adds nothing, so
          // "Smith", "" and "Paul" give "Smith P.".
          cmd.Parameters.Add("@SHORT_NAME", SqlDbType.VarChar, 500).Value = string.Format("{0}{1}{2}"
            , obj.LastName
            , obj.FirstName.Length > 0 ? " " + obj.FirstName.Substring(0, 1) + "." : obj.FirstName
            , obj.PatrName.Length > 0 ? " " + obj.PatrName.Substring(0, 1) + "." : obj.PatrName
            );
          cmd.Parameters.Add("@TYPE", SqlDbType.SmallInt).Value = 0;// только физики
          // Each part is followed by a space, so the value ends in a trailing space, for example
          // "Smith John Paul ".
          cmd.Parameters.Add("@FULL_NAME", SqlDbType.VarChar, 500).Value = string.Format("{0} {1} {2} ", obj.LastName, obj.FirstName, obj.PatrName);
          cmd.ExecuteNonQuery();

          // Сохраняем зависимые объекты Адрес и Документ
          if (obj.Address != null)
          {
            // Save returns the saved instance, which replaces the property. The person procedure
            // below then reads this instance's Id for @HOME_ADRESS_ID.
            obj.Address = obj.Address.Save();
          }

          if (obj.IdentityCard != null)
          {
            obj.IdentityCard = obj.IdentityCard.Save();
          }
         

          // This procedure runs only after the dependants are saved because it stores their ids. A
          // null address or identity card is sent as DBNull.
          using (var cmd2 = new SqlCommand("UpdatePrivatePerson", ctx.Connection))
          {
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd2.Transaction = ctx.Transaction;
            cmd2.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
            cmd2.Parameters.Add("@FIRST_NAME", SqlDbType.VarChar, 100).Value = obj.FirstName;
            cmd2.Parameters.Add("@PATR_NAME", SqlDbType.VarChar, 100).Value = obj.PatrName;
            cmd2.Parameters.Add("@LAST_NAME", SqlDbType.VarChar, 100).Value = obj.LastName;
            cmd2.Parameters.Add("@SUBJECT_ID", SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
            cmd2.Parameters.Add("@GENDER", SqlDbType.TinyInt).Value = obj.Gender;

            // The parameter is built explicitly so that a missing birth date is sent as DBNull and
            // not as a null value.
            cmd2.Parameters.Add(new SqlParameter
            {
              ParameterName = "@BIRTH_DATE",
              SqlDbType = SqlDbType.Date,
              Direction = ParameterDirection.Input,
              Value = obj.BirthDate.HasValue ? (object)obj.BirthDate.GetValueOrDefault() : System.DBNull.Value
            });

            cmd2.Parameters.Add("@BIRTH_PLACE", SqlDbType.VarChar, 500).Value = obj.BirthPlace;
            // CitizenshipId is sent as the nullable value when it has one and as DBNull otherwise.
            // BirthPlace, the phones and ForeignAddress above and below are passed through
            // unchanged.
            cmd2.Parameters.Add("@CITIZENSHIP_ID", SqlDbType.Int).Value = (obj.CitizenshipId.HasValue) ? obj.CitizenshipId : (object)System.DBNull.Value;
            cmd2.Parameters.Add("@IDENTITY_CARD_ID", SqlDbType.UniqueIdentifier).Value = (obj.IdentityCard != null) ? (object)obj.IdentityCard.Id : System.DBNull.Value;
            cmd2.Parameters.Add("@HOME_ADRESS_ID", SqlDbType.UniqueIdentifier).Value = (obj.Address != null) ? (object)obj.Address.Id : System.DBNull.Value;
            cmd2.Parameters.Add("@HOME_PHONE", SqlDbType.VarChar, 100).Value = obj.HomePhone;
            cmd2.Parameters.Add("@WORK_PHONE", SqlDbType.VarChar, 100).Value = obj.WorkPhone;
            cmd2.Parameters.Add("@FOREIGN_ADDRESS", SqlDbType.VarChar, 500).Value = obj.ForeignAddress;
            //Пока не понятно где хранить инфу о email
            cmd2.Parameters.Add("@EMAIL", SqlDbType.VarChar, 100).Value = System.DBNull.Value;
            // A null SNILS becomes DBNull. Any other value, including an empty string, is sent
            // unchanged.
            cmd2.Parameters.Add("@SNILS", SqlDbType.VarChar, 14).Value = (obj.Snils == null) ? (object)System.DBNull.Value : obj.Snils;

            cmd2.ExecuteNonQuery();

            // The commit comes after both procedures, so the subject and person rows are stored
            // together or not at all.
            ctx.Commit();
          }
        }
      }
    }

    /// <summary>
    /// Mirrors UpdateObject but calls the Create procedures. The subject row is written first
    /// because the person row refers to it through SubjectId.
    /// </summary>
    private void InsertObject(DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit obj)
    {
      //Если не определён код субьекта, генерим его
      if (obj.SubjectId == System.Guid.Empty)
        obj.SubjectId = Guid.NewGuid();

      // This is the same named transaction manager as in UpdateObject, with the same commit-at-end
      // rule.
      using (var ctx = Csla.Data.TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
      {
        using (var cmd = new SqlCommand("CreateSubject", ctx.Connection))
        {
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.Transaction = ctx.Transaction;
          cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
          cmd.Parameters.Add("@INN", SqlDbType.VarChar, 12).Value = obj.Inn;
          cmd.Parameters.Add("@KPP", SqlDbType.VarChar, 9).Value = System.DBNull.Value;
          cmd.Parameters.Add("@SHORT_NAME", SqlDbType.VarChar, 500).Value = string.Format("{0}{1}{2}"
            , obj.LastName
            , obj.FirstName.Length > 0 ? " " + obj.FirstName.Substring(0, 1) + "." : obj.FirstName
            , obj.PatrName.Length > 0 ? " " + obj.PatrName.Substring(0, 1) + "." : obj.PatrName
            );
          cmd.Parameters.Add("@TYPE", SqlDbType.SmallInt).Value = 0;// только физики
          cmd.Parameters.Add("@FULL_NAME", SqlDbType.VarChar, 500).Value = string.Format("{0} {1} {2} ", obj.LastName, obj.FirstName, obj.PatrName);
          cmd.ExecuteNonQuery();

          // Сохраняем зависимые объекты Адрес..
          if (obj.Address != null)
          {
            obj.Address = obj.Address.Save();
          }

          // Сохраняем зависимые объекты Документ
          if (obj.IdentityCard != null)
          {
            obj.IdentityCard = obj.IdentityCard.Save();
          }

         
          // obj.Id is sent as is. This method generates only SubjectId, not the person Id.
          using (var cmd2 = new SqlCommand("CreatePrivatePerson", ctx.Connection))
          {
            cmd2.CommandType = CommandType.StoredProcedure;
            cmd2.Transaction = ctx.Transaction;
            cmd2.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = obj.Id;
            cmd2.Parameters.Add("@FIRST_NAME", SqlDbType.VarChar, 100).Value = obj.FirstName;
            cmd2.Parameters.Add("@PATR_NAME", SqlDbType.VarChar, 100).Value = obj.PatrName;
            cmd2.Parameters.Add("@LAST_NAME", SqlDbType.VarChar, 100).Value = obj.LastName;
            cmd2.Parameters.Add("@SUBJECT_ID", SqlDbType.UniqueIdentifier).Value = obj.SubjectId;
            cmd2.Parameters.Add("@GENDER", SqlDbType.TinyInt).Value = obj.Gender;

            cmd2.Parameters.Add(new SqlParameter
            {
              ParameterName = "@BIRTH_DATE",
              SqlDbType = SqlDbType.Date,
              Direction = ParameterDirection.Input,
              Value = obj.BirthDate.HasValue ? (object)obj.BirthDate.GetValueOrDefault() : System.DBNull.Value
            });
            
            cmd2.Parameters.Add("@BIRTH_PLACE", SqlDbType.VarChar, 500).Value = obj.BirthPlace;
            cmd2.Parameters.Add("@CITIZENSHIP_ID", SqlDbType.Int).Value = (obj.CitizenshipId.HasValue) ? obj.CitizenshipId : (object)System.DBNull.Value;
            cmd2.Parameters.Add("@IDENTITY_CARD_ID", SqlDbType.UniqueIdentifier).Value = (obj.IdentityCard != null) ? (object)obj.IdentityCard.Id : System.DBNull.Value;
            cmd2.Parameters.Add("@HOME_ADRESS_ID", SqlDbType.UniqueIdentifier).Value = (obj.Address != null) ? (object)obj.Address.Id : System.DBNull.Value;
            cmd2.Parameters.Add("@HOME_PHONE", SqlDbType.VarChar, 100).Value = obj.HomePhone;
            cmd2.Parameters.Add("@WORK_PHONE", SqlDbType.VarChar, 100).Value = obj.WorkPhone;
            cmd2.Parameters.Add("@FOREIGN_ADDRESS", SqlDbType.VarChar, 500).Value = obj.ForeignAddress;
            //Пока не понятно где хранить инфу о email
            cmd2.Parameters.Add("@EMAIL", SqlDbType.VarChar, 100).Value = System.DBNull.Value;
            cmd2.Parameters.Add("@SNILS", SqlDbType.VarChar, 14).Value = (obj.Snils == null) ? (object)System.DBNull.Value : obj.Snils;

            cmd2.ExecuteNonQuery();

            // Nothing is committed unless both inserts and the dependant saves complete without
            // throwing.
            ctx.Commit();
          }
        }
      }
    }

    /// <summary>
    /// Finds the first person whose SubjectId matches the criteria. If none matches, dto stays null
    /// and Fetch(dto) returns null.
    /// </summary>
    [RunLocal]
    public DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit Fetch(PrivatePersonBySubjectID criteria)
    {
      B2NPrivatePerson dto = null;

      using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // The Include calls load the subject, address and certificate in the same query, so the
        // mapping can still read them after the context manager is disposed.
        dto = ctx.DbContext.B2NPrivatePerson
          .Include(p => p.B2NSubject)
          .Include(p => p.B2NAddress)
          .Include(p => p.B2NCertificate)
          .FirstOrDefault(p => p.SubjectId == criteria.SubjectID);
      }

      // The mapping runs after the using block, so it relies only on the data already included.
      return this.Fetch(dto);
    }

    /// <summary>
    /// Loads by person Id and maps the row exactly as Fetch(dto) does. It returns null when no row
    /// matches.
    /// </summary>
    [RunLocal]
    public DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit Fetch(Guid id)
    {
      PrivatePersonEdit obj = null;

      B2NPrivatePerson item = null;

      using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        item = ctx.DbContext.B2NPrivatePerson
          .Include(p => p.B2NSubject)
          .Include(p => p.B2NAddress)
          .Include(p => p.B2NCertificate)
          .FirstOrDefault(p => p.Id == id);
      }

      if( item != null )
      {
        obj = new PrivatePersonEdit();
        // LoadProperty sets each value directly, without running rules or marking the object
        // dirty.
        this.LoadProperty(obj, PrivatePersonEdit.IdProperty, item.Id);
        this.LoadProperty(obj, PrivatePersonEdit.BirthDateProperty, item.BirthDate);
        this.LoadProperty(obj, PrivatePersonEdit.BirthPlaceProperty, item.BirthPlace);
        this.LoadProperty(obj, PrivatePersonEdit.CitizenshipIdProperty, item.CitizenshipId);
        this.LoadProperty(obj, PrivatePersonEdit.FirstNameProperty, item.FirstName);
        this.LoadProperty(obj, PrivatePersonEdit.ForeignAddressProperty, item.ForeignAddress);
        this.LoadProperty(obj, PrivatePersonEdit.GenderProperty, item.Gender);
        this.LoadProperty(obj, PrivatePersonEdit.HomePhoneProperty, item.HomePhone);
        // Inn and SubjectId come from the included subject row, not from the person row itself.
        this.LoadProperty(obj, PrivatePersonEdit.InnProperty, item.B2NSubject.Inn);
        this.LoadProperty(obj, PrivatePersonEdit.LastNameProperty, item.LastName);
        this.LoadProperty(obj, PrivatePersonEdit.PatrNameProperty, item.PatrName);
        this.LoadProperty(obj, PrivatePersonEdit.SubjectIdProperty, item.B2NSubject.Id);
        this.LoadProperty(obj, PrivatePersonEdit.WorkPhoneProperty, item.WorkPhone);
        //Address
        var address = Csla.DataPortal.Fetch<AddressEdit>(item.B2NAddress);
        // The included address entity is passed to the data portal as criteria, so the address
        // factory builds the child object without a second lookup here.
        this.LoadProperty(obj, PrivatePersonEdit.AddressProperty, address);
        //Документ
        CertificateEdit identityCard = Csla.DataPortal.Fetch<CertificateEdit>(item.B2NCertificate);
        this.LoadProperty(obj, PrivatePersonEdit.IdentityCardProperty, identityCard);
        //СНИЛС
        this.LoadProperty(obj, PrivatePersonEdit.SnilsProperty, item.Snils);
      }
      // The object is marked old so that a later Save updates the row instead of inserting it.
      if (obj != null) this.MarkOld(obj);
      return obj;
    }

    /// <summary>
    /// Maps an already loaded entity into an edit object. A null entity yields null.
    /// </summary>
    [RunLocal]
    public DrasaVex.Domain.PrivatePerson.Edit.PrivatePersonEdit Fetch(B2NPrivatePerson dto)
    {
      PrivatePersonEdit obj = null;

      if (dto != null)
      {
        obj = new PrivatePersonEdit();
        this.LoadProperty(obj, PrivatePersonEdit.IdProperty, dto.Id);
        this.LoadProperty(obj, PrivatePersonEdit.BirthDateProperty, dto.BirthDate);
        this.LoadProperty(obj, PrivatePersonEdit.BirthPlaceProperty, dto.BirthPlace);
        this.LoadProperty(obj, PrivatePersonEdit.CitizenshipIdProperty, dto.CitizenshipId);
        this.LoadProperty(obj, PrivatePersonEdit.FirstNameProperty, dto.FirstName);
        this.LoadProperty(obj, PrivatePersonEdit.ForeignAddressProperty, dto.ForeignAddress);
        this.LoadProperty(obj, PrivatePersonEdit.GenderProperty, dto.Gender);
        this.LoadProperty(obj, PrivatePersonEdit.HomePhoneProperty, dto.HomePhone);
        this.LoadProperty(obj, PrivatePersonEdit.InnProperty, dto.B2NSubject.Inn);
        this.LoadProperty(obj, PrivatePersonEdit.LastNameProperty, dto.LastName);
        this.LoadProperty(obj, PrivatePersonEdit.PatrNameProperty, dto.PatrName);
        this.LoadProperty(obj, PrivatePersonEdit.SubjectIdProperty, dto.B2NSubject.Id);
        this.LoadProperty(obj, PrivatePersonEdit.WorkPhoneProperty, dto.WorkPhone);
        //Address
        var address = Csla.DataPortal.Fetch<AddressEdit>(dto.B2NAddress);
        this.LoadProperty(obj, PrivatePersonEdit.AddressProperty, address);
        //Документ
        CertificateEdit identityCard = Csla.DataPortal.Fetch<CertificateEdit>(dto.B2NCertificate);
        this.LoadProperty(obj, PrivatePersonEdit.IdentityCardProperty, identityCard);
        //СНИЛС
        this.LoadProperty(obj, PrivatePersonEdit.SnilsProperty, dto.Snils);
      }

      // As in the Guid overload, the result is marked old so that a later save updates the row.
      if (obj != null) this.MarkOld(obj);
      return obj;
    }
  }
}
