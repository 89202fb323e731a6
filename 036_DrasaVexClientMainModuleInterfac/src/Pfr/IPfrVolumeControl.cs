/*
 * Declares a control for one volume of a document, named by VolumeCode, with part labels, an
 * IFormDocument2 editor, codes and a ReadOnly flag. Person commands come as five CanExecute_
 * queries and six Execute_ actions. Both add actions, existing and new, line up by name with the
 * single CanExecute_AddPfrPerson query. CanExecuteChanged is the event for signalling that the
 * query results may have changed.
 */
using System;
using DrasaVex.Client.Main.Module.Interface.DocEditor;

namespace DrasaVex.Client.Main.Module.Interface.Pfr
{
    public interface IPfrVolumeControl
    {
        Guid DocId { get; set; }
        string VolumeCode { get; set; }//"Volume1", "Volume2", ...
        string PartName { get; set; }
        string PartHint { get; set; }

        IFormDocument2 DocEditor { get; set; }

        string Code { get; set; }
        string PageCode { get; set; }
        bool ReadOnly { get; set; }

        void OnActivated();
        void OnDeactivated();
        event EventHandler CanExecuteChanged;
        bool CanExecute_AddPfrPerson();
        bool CanExecute_ClonePfrPerson();
        bool CanExecute_FindPfrPerson();
        bool CanExecute_ViewPfrPerson();
        bool CanExecute_DeletePfrPerson();

        void Execute_AddExistingPerson();
        void Execute_AddNewPerson();
        void Execute_ClonePerson();
        void Execute_FindPerson();
        void Execute_ViewPerson();
        void Execute_DeletePerson();
    }
}
