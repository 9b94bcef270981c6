/*
 * Raises workflow events for the host. FireFixed and FireArchive each wrap the target workflow
 * instance id in ExternalDataEventArgs and raise Fixed or Archive. The data exchange service
 * delivers each event to that instance.
 */
using System;
using System.Workflow.Activities;

namespace Demo05
{
    [Serializable]
    class DocumentMetadata : IMyDocumentEvents
    {
        public void FireFixed(Guid instanceId)
        {
            ExternalDataEventArgs e = new ExternalDataEventArgs(instanceId);
            // A handler must already be attached, which happens when this object is added to an
            // ExternalDataExchangeService; otherwise the event field is null here.
            this.Fixed(this, e);
        }

        public void FireArchive(Guid instanceId)
        {
            ExternalDataEventArgs e = new ExternalDataEventArgs(instanceId);
            this.Archive(this, e);
        }

        public event EventHandler<ExternalDataEventArgs> Fixed;

        public event EventHandler<ExternalDataEventArgs> ByDesign;

        public event EventHandler<ExternalDataEventArgs> Deferred;

        public event EventHandler<ExternalDataEventArgs> Duplicate;

        public event EventHandler<ExternalDataEventArgs> ResolutionDenied;

        public event EventHandler<ExternalDataEventArgs> WrongFix;

        public event EventHandler<ExternalDataEventArgs> TestFailed;

        public event EventHandler<ExternalDataEventArgs> Regression;

        public event EventHandler<ExternalDataEventArgs> Reactivated;

        public event EventHandler<ExternalDataEventArgs> Obsolete;

        public event EventHandler<ExternalDataEventArgs> UnableToReproduce;

        public event EventHandler<ExternalDataEventArgs> Archive;
    }
}
