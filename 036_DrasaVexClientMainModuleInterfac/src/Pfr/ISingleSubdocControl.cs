/*
 * Declares a subdocument control with the same members as IPfrVolumeControl plus a SubDocType of
 * PfrSubDocType, so a single subdocument can be driven like a volume. It has the same document
 * identity, part labels, editor access, ReadOnly flag and activation hooks. It also has the same
 * five CanExecute_ queries and six Execute_ person actions, with CanExecuteChanged for signalling
 * that query results may have changed.
 */
using System;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Module.Interface.Pfr
{
    public interface ISingleSubdocControl
    {
        Guid DocId { get; set; }
        string VolumeCode { get; set; }//"Volume1", "Volume2", ...
        PfrSubDocType SubDocType { get; set; }
        string PartName { get; set; }
        string PartHint { get; set; }

        string Code { get; set; }
        string PageCode { get; set; }
        IFormDocument2 DocEditor { get; set; }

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
