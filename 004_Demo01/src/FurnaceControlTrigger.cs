/*
 * Host-side source of the furnace events: each Set method wraps a temperature in HeatProfileArgs
 * keyed to a workflow instance id, then raises the matching IFurnaceControl event, which the
 * registered data exchange service forwards into that instance.
 */
using System;

namespace Demo01

{

    [Serializable()]

    public class FurnaceControlTrigger : IFurnaceControl

    {

        public event EventHandler<HeatProfileArgs> HeatProfileReachedSignal;

        public event EventHandler<HeatProfileArgs> HeatAlarmSignal;

        public void SetHeatAlarmSignal(Guid instanceid, string temperature)

        {

            HeatProfileArgs args = new HeatProfileArgs(instanceid);

            args.Temperature = temperature;

            HeatAlarmSignal(this, args);

        }

        public void SetProfileSignal(Guid instanceid, string temperature)

        {

            HeatProfileArgs args = new HeatProfileArgs(instanceid);

            args.Temperature = temperature;

            HeatProfileReachedSignal(this, args);

        }

    }

}
