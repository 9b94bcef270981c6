/*
 * Event payload that carries a temperature string into a workflow; the base class holds the
 * instance id that decides which instance receives it.
 */
using System;
using System.Workflow.Activities;

namespace Demo01

{

    [Serializable]

    public class HeatProfileArgs : ExternalDataEventArgs

    {

        public HeatProfileArgs(Guid InstanceId) : base(InstanceId) { }

        #region Input & Output Variables

        /// <summary>
        /// Stays null unless the sender sets it before raising the event.
        /// </summary>
        private string temperature = null;

        public string Temperature

        {

            get { return this.temperature; }

            set { this.temperature = value; }

        }

        #endregion

    }

}
