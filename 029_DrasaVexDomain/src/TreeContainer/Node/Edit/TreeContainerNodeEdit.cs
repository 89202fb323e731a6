/*
 * Editable tree node holding an identity, a label, a node type, an icon kind, a linked document,
 * taxpayer and period details, and a list of child nodes of the same type, so a whole tree is
 * built by nesting. All properties go through CSLA's GetProperty and SetProperty, so reads and
 * writes pass the framework's property authorization, and a change marks the object dirty and runs
 * its business rules. The type declares no fetch or save methods of its own.
 */
using Csla; using System;

namespace DrasaVex.Domain.TreeContainer.Node.Edit
{
    /// <summary>
    /// Serializable lets the node travel with the list that holds it when that list goes through
    /// the data portal.
    /// </summary>
    [Serializable]
    public class TreeContainerNodeEdit : BusinessBase<TreeContainerNodeEdit>
    {

        /// <summary>
        /// An unset Guid property such as Id, DocId or TaxPayerId reads as Guid.Empty.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<string> LabelProperty = RegisterProperty<string>(c => c.Label);
        public string Label
        {
            get { return GetProperty(LabelProperty); }
            set { SetProperty(LabelProperty, value); }
        }

        public static readonly PropertyInfo<Enums.TreeContainerNodeTypes> NodeTypeProperty = RegisterProperty<Enums.TreeContainerNodeTypes>(c => c.NodeType);
        public Enums.TreeContainerNodeTypes NodeType
        {
            get { return GetProperty(NodeTypeProperty); }
            set { SetProperty(NodeTypeProperty, value); }
        }

        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public Guid DocId
        {
            get { return GetProperty(DocIdProperty); }
            set { SetProperty(DocIdProperty, value); }
        }


        /// <summary>
        /// Childs holds a TreeContainerNodeEditList, whose items are again TreeContainerNodeEdit,
        /// which gives the recursion. It stays null until something assigns it, so code walking the
        /// tree must check for null.
        /// </summary>
        public static readonly PropertyInfo<TreeContainerNodeEditList> ChildsProperty = RegisterProperty<TreeContainerNodeEditList>(c => c.Childs);
        public TreeContainerNodeEditList Childs
        {
            get { return GetProperty(ChildsProperty); }
            set { SetProperty(ChildsProperty, value); }
        }


        /// <summary>
        /// Image is typed as NavigatorItemType rather than TreeContainerNodeTypes, so it is set
        /// independently of NodeType.
        /// </summary>
        public static readonly PropertyInfo<Enums.NavigatorItemType> ImageProperty = RegisterProperty<Enums.NavigatorItemType>(c => c.Image);
        public Enums.NavigatorItemType Image
        {
            get { return GetProperty(ImageProperty); }
            set { SetProperty(ImageProperty, value); }
        }

        /// <summary>
        /// TaxPayerId and the three taxpayer strings are stored separately, and nothing here keeps
        /// them in step: setting one does not update the others.
        /// </summary>
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        public Guid TaxPayerId
        {
            get { return GetProperty(TaxPayerIdProperty); }
            set { SetProperty(TaxPayerIdProperty, value); }
        }

        public static readonly PropertyInfo<string> TaxPayerInnProperty = RegisterProperty<string>(c => c.TaxPayerInn);
        public string TaxPayerInn
        {
            get { return GetProperty(TaxPayerInnProperty); }
            set { SetProperty(TaxPayerInnProperty, value); }
        }
        
        public static readonly PropertyInfo<string> TaxPayerKppProperty = RegisterProperty<string>(c => c.TaxPayerKpp);
        public string TaxPayerKpp
        {
            get { return GetProperty(TaxPayerKppProperty); }
            set { SetProperty(TaxPayerKppProperty, value); }
        }

        public static readonly PropertyInfo<string> TaxPayerNameProperty = RegisterProperty<string>(c => c.TaxPayerName);
        public string TaxPayerName
        {
            get { return GetProperty(TaxPayerNameProperty); }
            set { SetProperty(TaxPayerNameProperty, value); }
        }

        /// <summary>
        /// PeriodName and ReportStreamName hold names only; the node has no period or report stream
        /// identifier properties.
        /// </summary>
        public static readonly PropertyInfo<string> PeriodNameProperty = RegisterProperty<string>(c => c.PeriodName);
        public string PeriodName
        {
            get { return GetProperty(PeriodNameProperty); }
            set { SetProperty(PeriodNameProperty, value); }
        }

        public static readonly PropertyInfo<string> ReportStreamNameProperty = RegisterProperty<string>(c => c.ReportStreamName);
        public string ReportStreamName
        {
            get { return GetProperty(ReportStreamNameProperty); }
            set { SetProperty(ReportStreamNameProperty, value); }
        }


    }
}
