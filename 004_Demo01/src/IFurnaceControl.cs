/*
 * Declares the furnace events that the workflow can wait on; these event names must match the
 * EventName strings set in the designer.
 */
using System;
using System.Workflow.Activities;

namespace Demo01

{

    [ExternalDataExchange]

    public interface IFurnaceControl

    {

        event EventHandler<Demo01.HeatProfileArgs> HeatProfileReachedSignal;

        event EventHandler<Demo01.HeatProfileArgs> HeatAlarmSignal;

    }

}
