/*
 * Defines the event contract that the workflow listens on. ExternalDataExchange lets the data
 * exchange service subscribe to these events on registered implementations. Workflow1 picks events
 * by name string, so a renamed event must also be renamed in its EventName settings.
 */
using System;
using System.Workflow.Activities;

namespace Demo05
{
    [ExternalDataExchange]
    interface IMyDocumentEvents
    {
        event EventHandler<ExternalDataEventArgs> Fixed;
        event EventHandler<ExternalDataEventArgs> ByDesign;
        event EventHandler<ExternalDataEventArgs> Deferred;
        event EventHandler<ExternalDataEventArgs> Duplicate;
        event EventHandler<ExternalDataEventArgs> ResolutionDenied;
        event EventHandler<ExternalDataEventArgs> WrongFix;
        event EventHandler<ExternalDataEventArgs> TestFailed;
        event EventHandler<ExternalDataEventArgs> Regression;
        event EventHandler<ExternalDataEventArgs> Reactivated;
        event EventHandler<ExternalDataEventArgs> Obsolete;
        event EventHandler<ExternalDataEventArgs> UnableToReproduce;
        event EventHandler<ExternalDataEventArgs> Archive;
    }
}
