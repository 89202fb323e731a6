/*
 * Defines Prism event-aggregator events raised by the navigator and the payload classes they
 * carry. Each event class derives from PubSubEvent with its payload type, so publishers and
 * subscribers agree on the payload through the event type alone. Most payloads carry a NavigatorId
 * next to the item's identity, which lets a handler check which navigator instance raised the
 * event. The payloads are plain settable properties with no checks.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorBranchOffice.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportStream.Info;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Events
{

    /// <summary>
    /// Unset Guid properties stay Guid.Empty, so a handler can't tell an omitted id from an empty
    /// one.
    /// </summary>
    public class NavigatorBranchOfficeDoubleClickEventArgs
    {
        public Guid Id { get; set; }
        public NavigatorItemType Type { get; set; }
        public Guid TaxPayerId { get; set; }
        public Guid NavigationId { get; set; }
        public Guid NavigatorId { get; set; }
    }


    /// <summary>
    /// Published through the event aggregator with GetEvent, then Publish; handlers receive the
    /// args object as published.
    /// </summary>
    public class NavigatorExecOrEnvoyDoubleClickEvent : PubSubEvent<NavigatorExecOrEnvoyDoubleClickEventArgs>
    {
    }

    public class NavigatorExecOrEnvoyDoubleClickEventArgs
    {
        public Guid Id { get; set; }
        public Guid TaxPayerId { get; set; }
        /// <summary>
        /// IsExecutive and IsEnvoy are separate flags with nothing here keeping them exclusive, so
        /// a handler must decide what both true or both false means.
        /// </summary>
        public bool IsExecutive { get; set; }
        public bool IsEnvoy { get; set; }
        public NavigatorItemType Type { get; set; }
        public Guid NavigationId { get; set; }
        public Guid NavigatorId { get; set; }
    }
    
    public class NavigatorDetailsFocusedRowChangeEvent : PubSubEvent<NavigatorDetailsFocusedRowChangeEventArgs>
    {
    }

    public class NavigatorDetailsFocusedRowChangeEventArgs
    {
        /// <summary>
        /// Typed as object, so subscribers must cast it to the row type they expect.
        /// </summary>
        public object FocusedItem { get; set; }
        public Guid NavigatorId { get; set; }
        /// <summary>
        /// None of these lists is initialised here, so each stays null unless the publisher assigns
        /// it.
        /// </summary>
        public List<NavigatorReportSlotInfo> SelectedItems { get; set; }
        public List<NavigatorBranchOfficeInfo> SelectedBranchs { get; set; }
        public List<NavigatorReportStreamInfo> SelectedRS { get; set; }

    }

    public class NavigatorFavoriteClickEvent : PubSubEvent<NavigatorFavoriteClickEventArgs>
    {
    }

    public class NavigatorFavoriteClickEventArgs
    {
        public object FocusedItem { get; set; }
        public Guid ObjectId { get; set; }
    }

    public class NavigatorListKeyDownEvent : PubSubEvent<NavigatorListKeyDownEventArgs>
    {
    }

    public class NavigatorListKeyDownEventArgs
    {
        /// <summary>
        /// Uses the Windows Forms Keys enum, which ties this payload and its subscribers to
        /// System.Windows.Forms.
        /// </summary>
        public System.Windows.Forms.Keys KeyCode { get; set; }
        public Guid NavigatorId { get; set; }
    }

    public class NavigatorReportPeriodDoubleClickEvent : PubSubEvent<NavigatorReportPeriodDoubleClickEventArgs>
    {
    }

    public class NavigatorReportPeriodDoubleClickEventArgs
    {
        public Guid Id { get; set; }
        public NavigatorItemType Type { get; set; }
        public Guid ReportStreamId { get; set; }
        public Guid NavigationId { get; set; }
        public Guid NavigatorId { get; set; }
        /// <summary>
        /// Tag is a string here but an int in the report stream details payload, so one handler
        /// can't read both the same way.
        /// </summary>
        public string Tag { get; set; } 
    }

    public class NavigatorReportSlotDoubleClickEvent : PubSubEvent<NavigatorReportSlotDoubleClickEventArgs>
    {
    }

    public class NavigatorReportSlotSelectEventArgs
    {
        public Guid ReportSlotId { get; set; }
        public NavigatorItemType Type { get; set; }
    }
    
    public class NavigatorReportSlotDoubleClickEventArgs
    {
        /// <summary>
        /// Carries the whole slot info object rather than an id, so a subscriber sees whatever
        /// state the publisher's instance has when it reads it.
        /// </summary>
        public NavigatorReportSlotInfo ReportSlot { get; set; }
        public bool TypeWin { get; set; }
        public Guid NavigationId { get; set; }
        public Guid NavigatorId { get; set; }
        public bool IsReadOnly { get; set; }
        /// <summary>
        /// May be null, since nothing sets a default.
        /// </summary>
        public string FolderName { get; set; }
    }

    public class NavigatorReportStreamDetailsDoubleClickEvent : PubSubEvent<NavigatorReportStreamDetailsDoubleClickEventArgs>
    {
    }

    public class NavigatorReportStreamDetailsDoubleClickEventArgs
    {
        public Guid Id { get; set; }
        public Guid ReportStreamId { get; set; }
        public NavigatorItemType Type { get; set; }
        /// <summary>
        /// Defaults to 0 when the publisher doesn't set it.
        /// </summary>
        public int Tag { get; set; }
        public Guid NavigationId { get; set; }
        public Guid NavigatorId { get; set; }
    }

    public class NavigatorReportStreamDoubleClickEvent : PubSubEvent<NavigatorReportStreamDoubleClickEventArgs>
    {
    }

    public class NavigatorReportStreamDoubleClickEventArgs
    {
        public Guid Id { get; set; }
        public NavigatorItemType Type { get; set; }
        public Guid TaxPayerId { get; set; }
        public Guid NavigationId { get; set; }
        public Guid NavigatorId { get; set; }
    }

    public class NavigatorTaxPayerDetailsDoubleClickEvent : PubSubEvent<NavigatorTaxPayerDetailsDoubleClickEventArgs>
    {
    }

    public class NavigatorTaxPayerDetailsDoubleClickEventArgs
    {
        public Guid Id { get; set; }
        public NavigatorItemType Type { get; set; }
        public Guid TaxPayerId { get; set; }
        public Guid NavigationId { get; set; }
        public Guid NavigatorId { get; set; }
    }

    public class NavigatorTaxPayerDoubleClickEvent : PubSubEvent<NavigatorTaxPayerDoubleClickEventArgs>
    {
    }

    /// <summary>
    /// Unlike the other double-click payloads it has no Type or NavigationId, only the taxpayer and
    /// navigator ids.
    /// </summary>
    public class NavigatorTaxPayerDoubleClickEventArgs
    {
        public Guid TaxPayerId { get; set; }
        public Guid NavigatorId { get; set; }
    }

}
