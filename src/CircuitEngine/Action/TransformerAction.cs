/*
 * Binds a TransformerComponent from the circuit and reports seven fixed port IDs, "0" through "6",
 * in place of the inherited list; it exposes no transformer properties of its own.
 */
using ASETool;
using Autofac;
using Nd.Lab.CircuitSDK;
using Nd.Lab.CircuitSDK.Components;
using System.Timers;
using UnityEngine;

namespace TellaTor
{
    [Autofac.Register(Singleton = false)]
    class TransformerAction : BaseCircuitAction, ITransformerAction
    {

        public override string[] PortIDs 
        { 
            get
            {
                // A new array is built on each read, so a caller that modifies it does not affect
                // other callers.
                return new string[] { "0", "1", "2", "3","4","5","6"};

            }          
        }

        TransformerComponent transformer;
        public override bool BindComponent(string componentId)
        {
            var component = this.circuit.GetComponentById(componentId) as TransformerComponent;
            if (component != null)
            {
                this.component = component;
                this.transformer = component;
                BindEngineUpdateEvent();
                return true;
            }
            return false;

        }

    }
}
